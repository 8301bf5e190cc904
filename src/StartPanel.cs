/*
 * Start menu panel. On Awake it reads the hasSave flag and, when it is set, swaps the New Game
 * button for Continue. Starting a new game sets that flag and swaps the buttons the same way. Both
 * start paths reopen the current game scene and hide all panels. The other buttons open the shop
 * or system panel over this one, or switch to a collection panel.
 */
using UnityEngine;

public class StartPanel : BasePanel
{
    public GameObject newGameButton;
    public GameObject continueGameButton;


    private void Awake()
    {
        Load();
    }

    //新游戏
    public void StartNewGame()
    {

        ScenesManager.Instance.OpenGameScene();

        AudioManager.Instance.GetPlayByName("click");
        PlayerPrefs.SetInt("hasSave", 1);
        SwitchStartAndContinue();
        UIManager.Instance.HideAll();
    }
    //继续游戏
    public void ContinueGame()
    {
        ScenesManager.Instance.OpenGameScene();
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.HideAll();

    }

    /// <summary>
    /// Flips whichever of the two buttons is active, so exactly one must be active beforehand.
    /// </summary>
    public void SwitchStartAndContinue()
    {
        if (newGameButton.activeSelf)
        {
            newGameButton.SetActive(false);
            continueGameButton.SetActive(true);
        }
        else
        {
            newGameButton.SetActive(true);
            continueGameButton.SetActive(false);
        }
    }


    public void ShowAds()
    {
        AudioManager.Instance.GetPlayByName("click");
        AdmobInterface.instance.ShowRewardVideo(Gettips);
    }

    public void Gettips()
    {
        GameManager.Instance.GetTipsCount(2);
    }

    public void ShowShop()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.ShopPanelName);
    }

    public void ShowSystem()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.SystemPanelName);
    }

    public void ShowCollection()
    {
        AudioManager.Instance.GetPlayByName("click");
        // ChangeShowPanel hides every other panel first, unlike the ShowPanelByName calls used for
        // the shop and system panels.
        UIManager.Instance.ChangeShowPanel(UIManager.CollectionPanelName);
    }

    public void ShowCollection2()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ChangeShowPanel(UIManager.CollectionPanelName2);
    }

    //读取
    public void Load()
    {
        if (PlayerPrefs.GetInt("hasSave") == 1)
        {
            SwitchStartAndContinue();
        }
    }
}

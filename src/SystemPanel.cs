/*
 * Settings panel: toggles music and sound through AudioManager, returns to the start panel or the
 * game, and can reset all progress. Awake hides it, so it starts closed.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemPanel : BasePanel
{
    /// <summary>
    /// Local mirrors of the mute state, on at load; each click toggles AudioManager and the
    /// matching flag together, and the flag drives the close icon.
    /// </summary>
    bool hasAudio = true;
    bool hasMusic = true;
    public GameObject Gameperfab;
    GameObject audioCloseImage;
    GameObject musicCloseImage;

  
    private void Awake()
    {
        audioCloseImage = transform.Find("audioBg/close").gameObject;
        musicCloseImage = transform.Find("musicBg/close").gameObject;
        Hide();

    }

    public void OnClickMuteMusic()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetMuteMusic();
        hasMusic = !hasMusic;
        if (hasMusic)
        {

            musicCloseImage.SetActive(false);
        }
        else
        {
            musicCloseImage.SetActive(true);
        }
    }

    public void OnClickMuteAudio()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetAudioMute();
        hasAudio = !hasAudio;

        if (hasAudio)
        {

            audioCloseImage.SetActive(false);
        }
        else
        {
            audioCloseImage.SetActive(true);
        }
    }

    public void BackToStart()
    {

        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        ScenesManager.Instance.CloseGameScene();

    }

    public void ShowShop()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanelByName(UIManager.ShopPanelName);
    }

    public void ContinueGame()
    {
        AudioManager.Instance.GetPlayByName("click");
        ScenesManager.Instance.OpenGameScene();
        Hide();
    }

    public void OnClickExit()
    {
        AudioManager.Instance.GetPlayByName("click");
        Hide();
    }

    public void Reset()
    {
        // Resets in this order: remove the object tagged MainGame, wipe PlayerPrefs, empty the
        // knapsack, then instantiate a fresh game prefab as the first child of the root. Because
        // hasSave is wiped, the start buttons are flipped back, which assumes Continue was
        // showing. collectionPanel.Save runs after the wipe.
        Destroy(GameObject.FindGameObjectWithTag("MainGame"));
        PlayerPrefs.DeleteAll();
        Knapsack.Instance.Clear();
        var go = Instantiate(Gameperfab, transform.root, false);
        go.transform.SetAsFirstSibling();
        BlackMask.Instance.Show();
        UIManager.Instance.ChangeShowPanel(UIManager.StartPanelName);
        UIManager.Instance.SwitchStartAndContinue();
        UIManager.Instance.collectionPanel.Save();
    }
}

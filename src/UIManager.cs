/*
 * Registers every panel in panelArray by its GameObject name, hides them all and opens the start
 * panel in Awake. Other code opens panels through the name constants. ShowPanelByName layers one
 * panel over what is already shown. ChangeShowPanel hides all panels first and also requests an
 * interstitial ad. Collection unlocks and lookups are forwarded to collectionPanel, and the
 * start-button swap to startPanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    [SerializeField]
    private BasePanel[] panelArray;
    Dictionary<string, BasePanel> panelDic = new Dictionary<string, BasePanel>();
    public static UIManager Instance;
    public CollectionPanel collectionPanel;

    public StartPanel startPanel;

    /// <summary>
    /// These must equal the panels' GameObject names, since panelDic is keyed by gameObject.name.
    /// </summary>
    public const string StartPanelName = "StartPanel";
    public const string SystemPanelName = "SystemPanel";
    public const string ShopPanelName = "ShopPanel";
    public const string CollectionPanelName = "CollectionPanel";
    public const string CollectionPanelName2 = "CollectionPanel2";




    void Awake()
    {
        Instance = this;
        			
		foreach (var panel in panelArray)
        {
            // Duplicate panel names make Add throw.
            panelDic.Add(panel.gameObject.name, panel);
            panel.Hide();
        }
        ChangeShowPanel(StartPanelName);
    }

    //显示某个界面
    public BasePanel ShowPanelByName(string panelname)
    {
        BlackMask.Instance.Show();
        BasePanel panel;
        // An unknown name leaves panel null: nothing is shown, but BlackMask still shows and null
        // is returned.
        panelDic.TryGetValue(panelname, out panel);
        if (panel != null)
        {
            panel.Show();
        }
        return panel;
    }

    //隐藏某个界面
    public void HidePanelByName(string panelname)
    {
        BasePanel panel;
        panelDic.TryGetValue(panelname, out panel);
        if (panel != null)
        {
            panel.Hide();
        }
    }

    //转换界面
    public void ChangeShowPanel(string panelname)
    {
        HideAll();
        ShowPanelByName(panelname);
        AdmobInterface.instance.ShowInterstitialIE();

	}

    public void HideAll()
    {
        foreach (var panel in panelArray)
        {
            panel.Hide();
        }
    }

    public void UnlockCollection(int index)
    {
        
        // -1 marks no collection and is ignored; IsGetCollection likewise treats it as not
        // collected.
        if (index == -1)
        {
            return;
        }
        collectionPanel.Unlock(index);
         
    }

    public bool IsGetCollection(int index)
    {
        if (collectionPanel == null)
        {
            return false;
        }

        if (index == -1)
        {
            return false;
        }
        return collectionPanel.IsGetCollection(index);
    }

    public void SwitchStartAndContinue()
    {
        
        startPanel.SwitchStartAndContinue();
    }

    public void OnRewardBtnClick()
    {
       
        AdmobInterface.instance.ShowRewardVideo(Gettips);

    }

    public void Gettips()
    {
        GameManager.Instance.GetTipsCount(2);
    }

}

/*
 * Shop panel whose ad button plays a reward video that then calls GameManager.GetTipsCount(2).
 */
using UnityEngine;

public class ShopPanel : BasePanel
{
    public void ShowAds()
    {
        AudioManager.Instance.GetPlayByName("click");
       AdmobInterface.instance.ShowRewardVideo(Gettips);
    }

    public void Gettips()
    {
        GameManager.Instance.GetTipsCount(2);
    }
}

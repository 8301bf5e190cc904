using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the hint that fits how far the player has come, as the line "Tips" + id.
/// </summary>
public class TipsManager : MonoSingleton<TipsManager>
{
    public Text tipsText;

    public void SetTipsById(int id)
    {
        tipsText.text = LocalizationManager.Instance.GetValue("Tips" + id);
    }
}

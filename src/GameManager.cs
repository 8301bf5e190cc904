using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds whether this launch continues a saved game, and how many tips the player has.
/// </summary>
public class GameManager : MonoSingleton<GameManager>
{
    /// <summary>
    /// Read at launch from hasSave; the scripts load their saved state in Awake while it is true.
    /// </summary>
    public static bool save;
    public int tipsCount;
    public Text tipsCountText;

    protected override void Awake()
    {
        base.Awake();
        save = PlayerPrefs.GetInt("hasSave") == 1;
        tipsCount = PlayerPrefs.GetInt("tipsCount");
        tipsCountText.text = tipsCount.ToString();
    }

    public void GetTipsCount(int count)
    {
        tipsCount += count;
        PlayerPrefs.SetInt("tipsCount", tipsCount);
        tipsCountText.text = tipsCount.ToString();
    }
}

/*
 * A four-digit combination lock. Each digit button cycles its label from 0 to 9 and records the
 * value. CheckWin compares all four digits with rightNumArray and, on a match, plays the clip,
 * opens, saves and shows an interstitial.
 */
using UnityEngine;
using UnityEngine.UI;
public class CodeBox : BaseTrigger
{
    int[] numList = new int[4];
    [SerializeField]
    int[] rightNumArray = new int[4];
    public Text[] textList;
    public AudioClip clickClip;

    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }
    protected override void OnOpen()
    {
        AudioManager.Instance.GetPlayByAudioClip(Clip);
		BaseOpen();
		Save();
		AdmobInterface.instance.ShowInterstitialIE();
	}

	public void OnNumClick(int i)
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // The value is read back from the label, so the label must hold an integer; for example 9
        // becomes 10, which wraps to 0.
        int num = int.Parse(textList[i].text);
        num++;
        if (num == 10)
        {
            num = 0;
        }
        numList[i] = num;
        textList[i].text = num.ToString();
    }
    public void CheckWin()
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        if (numList[0] == rightNumArray[0] && numList[1] == rightNumArray[1] && numList[2] == rightNumArray[2] && numList[3] == rightNumArray[3])
        {
            OnOpen();
        }
    }
}

/*
 * A clock-and-digits puzzle. Each click turns the hour or minute hand 30 degrees, and its counter
 * cycles from 1 to 12. Four digit buttons cycle with their own moduli. Every change starts Check,
 * which opens the box one second after hands and digits all match.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HorologeNumberBox : BaseTrigger
{
    public AudioClip clickClip;
    public Transform hour, minute;
    /// <summary>
    /// Counters start at the serialized values and wrap only through the 13 check, so 12 goes to 1.
    /// </summary>
    public int hourNum,minuteNum, rightHour, rightMinute;
    public int[] numArray, rightNumArray;
    public Text[] textArray;
    /// <summary>
    /// A cooldown in seconds for the hand clicks only. Update keeps lowering it below zero, and
    /// only positive values block.
    /// </summary>
    public float restTime = 0.25f;

    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }

    private void Update()
    {
        restTime -= Time.deltaTime;
    }

    public void OnClickHour()
    {
        if (restTime > 0)
        {
            return;
        }
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // The rotation is relative to the current angles: one twelfth of a turn over 0.2 seconds
        // per click.
        hour.DORotate(hour.rotation.eulerAngles + new Vector3(0, 0,-30), 0.2f);
        restTime = 0.25f;
        hourNum++;

        if (hourNum == 13)
        {
            hourNum = 1;
        }
        StartCoroutine(Check());
    }

    public void OnClickMinute()
    {
        if (restTime > 0)
        {
            return;
        }
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        minute.DORotate(minute.rotation.eulerAngles + new Vector3(0, 0,-30), 0.2f);
        restTime = 0.25f;
        minuteNum++;

        if (minuteNum == 13)
        {
            minuteNum = 1;
        }

        StartCoroutine(Check());
    }

    public void OnClickNum0()
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        // Digits wrap at different limits: 0 to 1, 0 to 9, 0 to 3, 0 to 9.
        numArray[0]++;
        numArray[0] = numArray[0] % 2;
        textArray[0].text = numArray[0].ToString();
        StartCoroutine(Check());
    }

    public void OnClickNum1()
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[1]++;
        numArray[1] = numArray[1] % 10;
        textArray[1].text = numArray[1].ToString();
        StartCoroutine(Check());
    }

    public void OnClickNum2()
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[2]++;
        numArray[2] = numArray[2] % 4;
        textArray[2].text = numArray[2].ToString();
        StartCoroutine(Check());
    }

    public void OnClickNum3()
    {
        AudioManager.Instance.GetPlayByAudioClip(clickClip);
        numArray[3]++;
        numArray[3] = numArray[3] % 10;
        textArray[3].text = numArray[3].ToString();
        StartCoroutine(Check());
    }

    protected override void OnOpen()
    {
        Save();
        BaseOpen();
        AudioManager.Instance.GetPlayByAudioClip(Clip);
		AdmobInterface.instance.ShowInterstitialIE();
	}

	IEnumerator Check()
    {
        bool numsRight = true;
        // rightNumArray must be at least as long as numArray, since both are indexed together.
        for (int i = 0; i < numArray.Length; i++)
        {
            if (numArray[i] != rightNumArray[i])
            {
                numsRight = false;
                break;
            }
        }
        // For example, with rightHour 3 and hourNum starting at 12, four clicks give 13, which
        // wraps to 1, then 2 and 3.
        if (hourNum == rightHour && minuteNum == rightMinute && numsRight)
        {
            // Setting 2 blocks hand clicks through the one-second wait and one more second; digit
            // clicks are not gated and can start more Checks.
            restTime = 2f;
            yield return new WaitForSeconds(1f);
            OnOpen();
        }
    }
}

/*
 * A singleton plate puzzle built from a candle and a glass. Item 1004 places the closed candle,
 * item 1005 lights it and activates darkShadow3, and item 1010 places the glass. Clicking again
 * with the glass down returns it to the knapsack. A glass on a lit candle sets isComplete and
 * raises OnPutGlass, which also saves.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class PlateTrigger : BaseTrigger
{
    public GameObject darkShadow3;
    GameObject glass;
    GameObject candleOpen;
    GameObject candleClose;
    public bool isComplete;

    public static PlateTrigger Instance;
    private CanvasGroup canvasGroup;
    public event Action OnPutGlass;

    private void Awake()
    {
        Instance = this;
        // Children are found by path, so glass, candle/candleOpen and candle/candleClose must
        // exist under this object.
        glass = transform.Find("glass").gameObject;
        candleOpen = transform.Find("candle/candleOpen").gameObject;
        candleClose = transform.Find("candle/candleClose").gameObject;
        if (GameManager.save)
        {
            Load();
        }

        canvasGroup = GetComponent<CanvasGroup>();
        // Subscribing Save means each completion or glass removal is written at once.
        OnPutGlass += Save;
    }
    private void OnDestroy()
    {
        OnPutGlass -= Save;
        Save();
    }
    protected override void OnClick()
    {
        // This is tried first on every click, so holding item 1010 always places the glass, even
        // when one is already shown.
        if (Knapsack.Instance.UseAndDestroy(1010))
        {
            glass.SetActive(true);
            AudioManager.Instance.GetPlayByAudioClip(Clip);
        }
        else if (!glass.activeSelf)
        {

            // A closed candle takes item 1005 through UseItem; without a closed candle, item 1004
            // places it.
            if (candleClose.activeSelf)
            {
                if (Knapsack.Instance.UseItem(1005))
                {
                    darkShadow3.SetActive(true);
                    candleClose.SetActive(false);
                    candleOpen.SetActive(true);
                    AudioManager.Instance.GetPlayByAudioClip(Clip);
                }
            }
            else
            {
                if (Knapsack.Instance.UseAndDestroy(1004))
                {
                    candleClose.SetActive(true);
                    AudioManager.Instance.GetPlayByAudioClip(Clip);
                    TipsManager.Instance.SetTipsById(2);
                }
            }

        }
        else
        {
            AudioManager.Instance.GetPlayByAudioClip(Clip);
            Knapsack.Instance.GetItemByID(1010);
            // Raycasts are blocked during the 0.5 second shrink; the callback hides the glass and
            // resets its scale to 1 for the next placement.
            canvasGroup.blocksRaycasts = false;
            glass.transform.DOScale(0, 0.5f).OnComplete(() =>
            {
                canvasGroup.blocksRaycasts = true;
                glass.SetActive(false);
                glass.transform.localScale = new Vector3(1, 1, 1);
            });
            isComplete = false;
            if (OnPutGlass!=null)
            {
                OnPutGlass();
            }
            // Returning skips the completion check below while the glass is still active during
            // its tween.
            return;
        }
        // Reached after the glass is placed or the candle changes; glass and lit candle must both
        // be showing.
        if (glass.activeSelf && candleOpen.activeSelf)
        {
            isComplete = true;
            TipsManager.Instance.SetTipsById(3);

            if (OnPutGlass != null)
            {
                OnPutGlass();
            }
        }
    }

    protected override void Save()
    {
        // Two characters, glass then any candle: for example, glass shown with a lit candle gives
        // "11", and nothing placed gives "00".
        string saveInfo = "";
        if (glass.activeSelf)
        {
            saveInfo += 1;
        }
        else
        {
            saveInfo += 0;
        }

        if (candleOpen.activeSelf || candleClose.activeSelf)
        {
            saveInfo += 1;
        }
        else
        {
            saveInfo += 0;
        }
        PlayerPrefs.SetString("Trigger" + gameObject.name + ID, saveInfo);
    }
    protected override void Load()
    {
        string saveInfo = PlayerPrefs.GetString("Trigger" + gameObject.name + ID);
        // An empty string means nothing was saved under this name-and-ID key.
        if (saveInfo == "")
        {
            return;
        }
        if (saveInfo[0] == '1')
        {
            glass.SetActive(true);
        }
        else
        {
            glass.SetActive(false);
        }
        // A '1' here restores only the closed candle; candleOpen and isComplete keep their scene
        // values.
        if (saveInfo[1] == '1')
        {
            candleClose.SetActive(true);
        }
        else
        {
            candleClose.SetActive(false);
        }
    }
}

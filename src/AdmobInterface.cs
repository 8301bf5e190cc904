/*
 * Keeps one ad front end alive across scene loads and routes calls to two ad back ends. Awake
 * makes the first instance the shared `instance` and destroys any later copy. Reward videos go
 * through the assigned TtadManager, and interstitials go through GDTAdsMgr. The banner and rect
 * methods have empty bodies. RegisterEvent and RegisterEventFullScreen store callbacks for other
 * code to invoke.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;

    public string bannerID;
    public string fullID;
    public string videoID;
    public BannerPosition bannerPosition;
    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;
    public bool IsBannerAvailable;
    /// <summary>
    /// Must be assigned in the inspector, because ShowRewardVideo calls it without a null check.
    /// </summary>
    public TtadManager ttadManager;
    [HideInInspector]
    public System.Action OnCompletedRewardVideo;
    [HideInInspector]
    public System.Action OnFailedRewardVideo;
    [HideInInspector]
    public System.Action OnCompletedFullScreen;
    public int AdOnVideo;
    public int AdOnFial;
    bool IsRemoveAds;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // This check stops a second Awake on the same object from destroying the live
            // instance.
            if (instance != this)
            {
                Destroy(transform.gameObject);
            }
        }
    }

    public enum BannerPosition
    {
        ABSOLUTE,
        TOP_LEFT,
        TOP_CENTER,
        TOP_RIGHT,
        MIDDLE_LEFT,
        MIDDLE_CENTER,
        MIDDLE_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_CENTER,
        BOTTOM_RIGHT
    };


    /// <summary>
    /// Only one reward-video callback pair is held, so each call replaces the previous pair, and
    /// passing null clears that slot.
    /// </summary>
    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedRewardVideo = null;
        OnFailedRewardVideo = null;
        OnCompletedRewardVideo = OnCompleted;
        OnFailedRewardVideo = OnFailed;
    }

    /// <summary>
    /// Only the completion callback is kept, and it replaces any earlier one.
    /// </summary>
    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedFullScreen = OnCompleted;
    }

    public void ShowBanner()
    {
    }

    public void HideBanner()
    {
    }

    public void ShowRect()
    {
    }

    public void HiddenShowRect()
    {
    }
    /// <summary>
    /// Interstitials use the GDT back end, not ttadManager.
    /// </summary>
    public void ShowInterstitialIE()
    {
        GDTAdsMgr.ShowUnifiedInterstitial();
    }

    public void RemoveBanner()
    {
    }
    public void onInterstitialEvent(string eventName, string msg)
    {
        print("onInterstitialEvent");
    }

    GameObject loadingMask;
    public GameObject LoadingMask
    {
        get
        {
            return loadingMask;
        }
    }
    /// <summary>
    /// TtadManager keeps the action only when its Java activity object is set, and runs it once
    /// through its TestBackCall.
    /// </summary>
    public void ShowRewardVideo(System.Action backCall)
    {
        ttadManager.ShowRewardADClick(backCall);
    }

    Coroutine maskCoroutine;

    IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4f);
    }
    void onRewardedVideoEvent(string eventName, string msg)
    {
    }

    bool isFinished = false;

}

/*
 * Starts the GDT ad SDK and exposes buttons that show its ads. The AndroidJavaProxy classes below
 * implement Java callback interfaces named by their base strings. Java calls proxy methods by name
 * and signature on its own thread, so renaming one breaks the link. Each method hands its listener
 * call to AndroidSDKUtility.UnityDispatcher.PostTask instead of calling it directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class GDT : MonoBehaviour {
    public RectTransform image1;
    public RectTransform image2;
    /// <summary>
    /// All loads start once here, so the Show methods depend on Start having run, and Camera.main
    /// must exist now.
    /// </summary>
    void Start () {
        GDTAdsMgr.InitSdk();
        GDTAdsMgr.LoadNativeExpress(image1, image2, Camera.main);
        GDTAdsMgr.LoadRewardVideo();
        GDTAdsMgr.LoadUnifiedInterstitial();
    }
    public void ShowReward()
    {
        // No completion action is attached from this button.
        GDTAdsMgr.ShowRewardVideo(null);
    }
    public void ShowUnifiedInterstitial()
    {
        GDTAdsMgr.ShowUnifiedInterstitial();
    }
    public void ShowNativeExpress()
    {
        GDTAdsMgr.ShowNative2();
    }
}
public sealed class GDTAndroidMgrCallback : AndroidJavaProxy {
    public IGDTAdsMgrCallback listener;

    /// <summary>
    /// This string is the Java interface's full name and must match the Java side.
    /// </summary>
    public GDTAndroidMgrCallback(IGDTAdsMgrCallback listener) : base("com.rentador.gdtads.IGDTAdsMgrCallback")
    {
        this.listener = listener;
    }
    public void OnFragmentCreated()
    {
        // The lambda reads the listener field when the task runs, so a listener swapped before
        // then is the one called.
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnFragmentCreated();
        });
    }
}
public sealed class UnifiedBannerCallback : AndroidJavaProxy
{
    public IUnifiedBannerCallback listener;

    public UnifiedBannerCallback(IUnifiedBannerCallback listener) : base("com.rentador.gdtads.IUnifiedBannerCallback")
    {
        this.listener = listener;
    }
    /// <summary>
    /// The Java names OnAdReady and OnAdError map to the banner-specific listener methods.
    /// </summary>
    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedBannerReady();
        });
    }
    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedBannerError();
        });
    }
}

public sealed class RewardVideoCallback : AndroidJavaProxy
{
    public IRewardVideoCallback listener;

    public RewardVideoCallback(IRewardVideoCallback listener) : base("com.rentador.gdtads.IRewardVideoCallback")
    {
        this.listener = listener;
    }
    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoReady();
        });
    }
    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoError();
        });
    }
    /// <summary>
    /// Completion and closing arrive as separate events, and the listener gets each one.
    /// </summary>
    public void OnRewardVideoCompleted()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoCompleted();
        });
    }
    public void OnRewardVideoClosed()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnRewardVideoClosed();
        });
    }
}

public sealed class UnifiedInterstitialback : AndroidJavaProxy
{
    public IUnifiedInterstitialCallback listener;

    /// <summary>
    /// Same pattern as the other proxies, for interstitial ready, error and close.
    /// </summary>
    public UnifiedInterstitialback(IUnifiedInterstitialCallback listener) : base("com.rentador.gdtads.IUnifiedInterstitialCallback")
    {
        this.listener = listener;
    }
    public void OnAdReady()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialReady();
        });
    }
    public void OnAdError()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialError();
        });
    }
    public void OnAdClosed()
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnUnifiedInterstitialClosed();
        });
    }
}

public sealed class NativeExpressCallback : AndroidJavaProxy
{
    public INativeExpressCallback listener;

    public NativeExpressCallback(INativeExpressCallback listener) : base("com.rentador.gdtads.INativeExpressCallback")
    {
        this.listener = listener;
    }
    /// <summary>
    /// The index passes through unchanged so the listener can tell native ad slots apart, and it
    /// must stay an int to match the Java signature.
    /// </summary>
    public void OnAdReady(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressReady(index);
        });
    }
    public void OnAdError(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressError(index);
        });
    }
    public void OnAdClosed(int index)
    {
        AndroidSDKUtility.UnityDispatcher.PostTask(() =>
        {
            listener.OnNativeExpressClosed(index);
        });
    }
}

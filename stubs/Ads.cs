// Stand-ins for the two ad SDKs and the Android side behind them: not the SDKs, plain replacements
// written from what GDT.cs, AdmobInterface and TtadManager call. No ad is fetched; each request is
// answered as the Java side would, through GDT.cs's callback classes or a message to a named object,
// on a later frame, and printed as "ad: ...".
using System;
using UnityEngine;

public interface IGDTAdsMgrCallback
{
    void OnFragmentCreated();
}

public interface IUnifiedBannerCallback
{
    void OnUnifiedBannerReady();
    void OnUnifiedBannerError();
}

public interface IRewardVideoCallback
{
    void OnRewardVideoReady();
    void OnRewardVideoError();
    void OnRewardVideoCompleted();
    void OnRewardVideoClosed();
}

public interface IUnifiedInterstitialCallback
{
    void OnUnifiedInterstitialReady();
    void OnUnifiedInterstitialError();
    void OnUnifiedInterstitialClosed();
}

public interface INativeExpressCallback
{
    void OnNativeExpressReady(int index);
    void OnNativeExpressError(int index);
    void OnNativeExpressClosed(int index);
}

public static class AndroidSDKUtility
{
    public static class UnityDispatcher
    {
        // Runs the task on the next frame, on the engine's thread.
        public static void PostTask(Action task)
        {
            Engine.Post(task);
        }
    }
}

public static class GDTAdsMgr
{
    static Listener listener = new Listener();
    static bool sdkStarted;
    static Action rewardDone;

    // The application's process ends, and the SDK's state with it.
    internal static void Quit()
    {
        listener = new Listener();
        sdkStarted = false;
    }

    public static void InitSdk()
    {
        sdkStarted = true;
        new GDTAndroidMgrCallback(listener).OnFragmentCreated();
    }

    public static void LoadNativeExpress(RectTransform first, RectTransform second, Camera camera)
    {
        var callback = new NativeExpressCallback(listener);
        for (int index = 0; index < 2; index++)
        {
            int slot = index;
            Answer(sdkStarted && camera != null, () => callback.OnAdReady(slot), () => callback.OnAdError(slot));
        }
    }

    public static void LoadRewardVideo()
    {
        var callback = new RewardVideoCallback(listener);
        Answer(sdkStarted, callback.OnAdReady, callback.OnAdError);
    }

    public static void LoadUnifiedInterstitial()
    {
        var callback = new UnifiedInterstitialback(listener);
        Answer(sdkStarted, callback.OnAdReady, callback.OnAdError);
    }

    static void Answer(bool loaded, Action ready, Action error)
    {
        if (loaded)
        {
            ready();
        }
        else
        {
            error();
        }
    }

    public static void ShowRewardVideo(Action onCompleted)
    {
        if (!listener.rewardReady)
        {
            EngineHost.Output.WriteLine("ad: no reward video loaded");
            return;
        }
        listener.rewardReady = false;
        rewardDone = onCompleted;
        EngineHost.Output.WriteLine("ad: reward video shown");
        var callback = new RewardVideoCallback(listener);
        callback.OnRewardVideoCompleted();
        callback.OnRewardVideoClosed();
    }

    public static void ShowUnifiedInterstitial()
    {
        if (!listener.interstitialReady)
        {
            EngineHost.Output.WriteLine("ad: interstitial asked for, none loaded");
            return;
        }
        listener.interstitialReady = false;
        EngineHost.Output.WriteLine("ad: interstitial shown");
        new UnifiedInterstitialback(listener).OnAdClosed();
    }

    public static void ShowNative2()
    {
        EngineHost.Output.WriteLine(listener.nativeReady > 0 ? "ad: native ad shown" : "ad: no native ad loaded");
    }

    // The SDK's own listener: keeps what is loaded, and loads again once an ad has closed.
    class Listener : IGDTAdsMgrCallback, IRewardVideoCallback, IUnifiedInterstitialCallback, INativeExpressCallback
    {
        internal bool rewardReady, interstitialReady;
        internal int nativeReady;

        public void OnFragmentCreated()
        {
        }

        public void OnRewardVideoReady()
        {
            rewardReady = true;
        }

        public void OnRewardVideoError()
        {
            EngineHost.Output.WriteLine("ad: reward video failed to load");
        }

        public void OnRewardVideoCompleted()
        {
            if (rewardDone != null)
            {
                rewardDone();
            }
        }

        public void OnRewardVideoClosed()
        {
            LoadRewardVideo();
        }

        public void OnUnifiedInterstitialReady()
        {
            interstitialReady = true;
        }

        public void OnUnifiedInterstitialError()
        {
            EngineHost.Output.WriteLine("ad: interstitial failed to load");
        }

        public void OnUnifiedInterstitialClosed()
        {
            LoadUnifiedInterstitial();
        }

        public void OnNativeExpressReady(int index)
        {
            nativeReady++;
        }

        public void OnNativeExpressError(int index)
        {
            EngineHost.Output.WriteLine("ad: native ad " + index + " failed to load");
        }

        public void OnNativeExpressClosed(int index)
        {
            nativeReady--;
        }
    }
}

namespace UnityEngine
{
    public class AndroidJavaProxy
    {
        /// <summary>
        /// The interface name is ignored in this stub, unlike Unity, where the proxy stands for an
        /// implementation of the named Java interface.
        /// </summary>
        public AndroidJavaProxy(string javaInterface)
        {
        }
    }

    public class AndroidJavaObject
    {
        /// <summary>
        /// The body is empty here, so a call reaches no Java method, unlike Unity, which invokes
        /// the named method through JNI; only the activity class below overrides it.
        /// </summary>
        public virtual void Call(string methodName, params object[] args)
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored in this stub, unlike Unity, which binds the object to the
        /// named Java class.
        /// </summary>
        public AndroidJavaClass(string className)
        {
        }

        /// <summary>
        /// Only currentActivity gives an object here and any other field gives null, and T must be
        /// a Java object, unlike Unity, which reads the named static field of any type from Java.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
        {
            return fieldName == "currentActivity" ? (T)(AndroidJavaObject)new AdActivity() : null;
        }
    }

    // The game's Android activity with its ad SDK: a reward video ends by sending TestBackCall to the
    // object named in Init_HRewardVideo, a splash by sending skip to the object that asked for it.
    class AdActivity : AndroidJavaObject
    {
        string rewardObject;

        public override void Call(string methodName, params object[] args)
        {
            EngineHost.Output.WriteLine("ad: " + methodName);
            if (methodName == "Init_HRewardVideo")
            {
                rewardObject = (string)args[0];
            }
            else if (methodName == "HRewardVideo" && rewardObject != null)
            {
                Answer(rewardObject, "TestBackCall");
            }
            else if (methodName == "Splash")
            {
                Answer((string)args[0], "skip");
            }
        }

        static void Answer(string objectName, string method)
        {
            Engine.Post(() =>
            {
                var go = GameObject.Find(objectName);
                if (go != null)
                {
                    go.SendMessage(method);
                }
            });
        }
    }
}

/*
 * Drives a set of ad methods on the current Android activity. Start looks up the activity, passes
 * all ad IDs to its Init, then schedules banner, interaction and reward loads 0.5, 0.8 and 1.0
 * seconds later. Every other method is a named Java call guarded by a null check on jo, so it does
 * nothing before Start. ShowRewardADClick stores a callback that TestBackCall runs once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TtadManager : MonoBehaviour
{
    /// <summary>
    /// These ten strings go to the Java Init by position, so their order in that call must match
    /// the Java parameters.
    /// </summary>
    string appid = "YOUR_APP_ID";
    string bannerId_600_500 = "YOUR_BANNER_600_500_ID";
    string bannerId_600_90 = "YOUR_BANNER_600_90_ID";
    string interaction_Id = "YOUR_INTERACTION_ID";
    string information_Id = "YOUR_INFORMATION_ID";
    string reward_video_Id_H = "YOUR_REWARD_VIDEO_ID";
    string reward_video_Id_V = "YOUR_REWARD_VIDEO_ID";
    string fullScreen_video_Id_H = "0";
    string fullScreen_video_Id_V = "0";
    string Splash = "0";

    private AndroidJavaClass jc;
    private AndroidJavaObject jo;

    private System.Action backCall;

    public void Start()
    {
        // Java methods are looked up by name on the current activity, so each one called in this
        // class must exist there.
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Init", appid, Splash, bannerId_600_500, bannerId_600_90, interaction_Id, information_Id, reward_video_Id_H, reward_video_Id_V, fullScreen_video_Id_H, fullScreen_video_Id_V);
        // Invoke finds methods by string, so renaming LoadBanner, LoadInteraction or LoadReward
        // stops these calls.
        Invoke("LoadBanner", 0.5f);
        Invoke("LoadInteraction", 0.8f);
        Invoke("LoadReward", 1.0f);
    }

    public void ShowSplash()
    {
        if (jo != null)
        {
            jo.Call("Splash", this.gameObject.name);
            UnityEngine.Debug.Log("Splash");
        }
    }
    public void skip()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }


    public void BannerBtnClick()
    {
        if (jo != null)
        {
            jo.Call("BannerloadExpressAd_600_90");
            UnityEngine.Debug.Log("ad banner");
        }
    }
    public void LoadBanner()
    {
        if (jo != null)
        {
            jo.Call("Init_Banner600_90");
            UnityEngine.Debug.Log("ad banner");
        }
    }

    public void BannerHidden()
    {
        if (jo != null)
        {
            jo.Call("CloseBanner600_90");
            UnityEngine.Debug.Log("ad banner");
        }
    }

    public void ShowRewardADClick(System.Action action)
    {
        if (jo != null)
        {
            jo.Call("HRewardVideo");
            UnityEngine.Debug.Log("ad video");
            // The action is stored only when jo is set, and a second call before TestBackCall
            // replaces the first action.
            backCall = action;
        }
    }

    public void LoadReward()
    {
        if (jo != null)
        {
            // The GameObject name is passed so the Java side can address this object.
            jo.Call("Init_HRewardVideo", this.gameObject.name);
            UnityEngine.Debug.Log("ad video");
        }
    }

    public void LoadInteraction()
    {
        if (jo != null)
        {
            jo.Call("Init_Interaction");
            UnityEngine.Debug.Log("ad video");
        }
    }

    public void InteractionBtnClick()
    {
        if (jo != null)
        {
            jo.Call("InteractionloadAd");
            UnityEngine.Debug.Log("ad inter");
        }
    }

    public void LoadInformation()
    {
        if (jo != null)
        {
            jo.Call("Init_FkInformation");
            UnityEngine.Debug.Log("ad inter");
        }
    }

    public void inInformation()
    {
        if (jo != null)
        {
            jo.Call("OkFKInformation");
            UnityEngine.Debug.Log("ad inter");
        }
    }

    public void InfoHidden()
    {
        if (jo != null)
        {
            jo.Call("CloseFkInformation");
            UnityEngine.Debug.Log("ad inter");
        }
    }

    public void TestBackCall()
    {
        // Clearing the action after running it means a repeated call does nothing.
        if (backCall != null)
        {
            backCall.Invoke();
            backCall = null;
        }
    }
}

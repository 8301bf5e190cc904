using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, played through the start's scene with its typed commands.
/// </summary>
public class GameTests : Play
{
    [Fact]
    public void LaunchShowsStartPanelAloneWithNewGame()
    {
        Assert.Equal(1, Get<CanvasGroup>("Canvas/StartPanel").alpha);
        Assert.Equal(0, Get<CanvasGroup>("Canvas/SystemPanel").alpha);
        Assert.Equal(0, Get<CanvasGroup>("Canvas/ShopPanel").alpha);
        Assert.True(Shown("Canvas/StartPanel/NewGame"));
        Assert.False(Shown("Canvas/StartPanel/Continue"));
        Assert.Contains("ad: interstitial asked for", output.ToString());
    }

    [Fact]
    public void NewGameOpensFirstSceneAndContinueRestoresTheSavedGame()
    {
        Do("click Canvas/StartPanel/NewGame");
        Assert.Equal(0, Get<CanvasGroup>("Canvas/StartPanel").alpha);
        Assert.True(Shown(G + "s1") && Shown("Canvas/StartPanel/Continue") && !Shown("Canvas/StartPanel/NewGame"));
        Give(1003, 1004, 1002);
        Do("click " + G + "s1/CodeBox/Digit0");
        for (int i = 0; i < 24; i++)
        {
            Do("click " + G + "s1/CodeBox/Digit" + (i < 9 ? 1 : i < 17 ? 2 : 3));
        }
        Do("click " + G + "s1/CodeBox/Check", "click " + G + "s1/Batten");
        Equip(1002);
        Do("click " + G + "s1/Door", "click " + G + "s1/DoorOpen", "wait 0.5", "click " + G + "s2/Pot", "wait 2.1", "click " + G + "s4/Radio/Song0");
        ScenesManager.Instance.ChangeScene("s3");
        Equip(1004);
        Do("click " + G + "s3/Plate");
        Relaunch();
        Assert.True(Shown("Canvas/StartPanel/Continue"));
        Assert.Equal(1002, Current());
        Do("click Canvas/Knapsack/Up");
        Assert.Equal(1003, Current());
        Do("click Canvas/StartPanel/Continue", "click " + G + "s1/ToS3");
        Assert.True(Shown(G + "s3/Plate/candle/candleClose"));
        ScenesManager.Instance.ChangeScene("s1");
        Assert.True(Shown(G + "s1/KeyPick"));
        Assert.DoesNotContain("sound: 心跳", Said("click " + G + "s1/DoorOpen"));
        Assert.False(Shown(G + "s2/Hint"));
        Assert.DoesNotContain("惊悚音效", Said("click " + G + "s2/Pot"));
        Assert.True(Shown(G + "s2/Pot/ValveOpen") && !Shown(G + "s2/Blood"));
        ScenesManager.Instance.ChangeScene("s4");
        Assert.True(Shown(G + "s4/Radio/Song1") && Shown(G + "s4/Num4") && !Shown(G + "s4/Radio/Song0"));
    }
}

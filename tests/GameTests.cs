/*
 * Drives the game end to end through the shared Play harness. Each test runs against its own
 * temporary PlayerPrefs file and feeds typed commands such as click, press, release, wait and key
 * to Program.Run. It then checks panel alpha values, which objects are active, text and sprite
 * names, PlayerPrefs keys, and the printed sound and ad lines. Give and Equip set up the knapsack,
 * and Current reads back the id of the first active slot. Some tests call the singletons directly
 * to reach a state quickly, and wait lengths are chosen to land just before or after timed steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A test for each thing the game does, played through the start's scene with its typed commands.
/// </summary>
public class GameTests : Play
{
    [Fact]
    public void LaunchShowsStartPanelAloneWithNewGame()
    {
        // With no save in the fresh prefs file, the start panel is the only panel visible and
        // offers New Game but not Continue. Launching also requests an interstitial ad.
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
        // Once a game exists, the start panel swaps New Game for Continue.
        Assert.True(Shown(G + "s1") && Shown("Canvas/StartPanel/Continue") && !Shown("Canvas/StartPanel/NewGame"));
        // Builds a save that touches many persisted triggers: items are given, the code box is
        // solved, the batten is removed and the door opened, the pot is triggered, the radio song
        // is changed and 1004 is placed on the plate.
        Give(1003, 1004, 1002);
        Do("click " + G + "s1/CodeBox/Digit0");
        // Digit0 was clicked once, then Digit1 gets nine clicks (i 0–8), Digit2 eight (i 9–16) and
        // Digit3 seven (i 17–23). Starting from 0 and wrapping at ten, the wheels read 1, 9, 8, 7.
        for (int i = 0; i < 24; i++)
        {
            Do("click " + G + "s1/CodeBox/Digit" + (i < 9 ? 1 : i < 17 ? 2 : 3));
        }
        Do("click " + G + "s1/CodeBox/Check", "click " + G + "s1/Batten");
        Equip(1002);
        // The half-second wait lets the door transition finish before the s2 pot is clicked. The
        // 2.1 second wait outlasts the pot's blocked sequence, which ends in s4, where the radio
        // is clicked.
        Do("click " + G + "s1/Door", "click " + G + "s1/DoorOpen", "wait 0.5", "click " + G + "s2/Pot", "wait 2.1", "click " + G + "s4/Radio/Song0");
        ScenesManager.Instance.ChangeScene("s3");
        Equip(1004);
        Do("click " + G + "s3/Plate");
        // Relaunch quits and reloads against the same prefs file, so everything asserted after it
        // must come from the save. The knapsack is rebuilt with 1002 current, and one Up moves to
        // 1003.
        Relaunch();
        Assert.True(Shown("Canvas/StartPanel/Continue"));
        Assert.Equal(1002, Current());
        Do("click Canvas/Knapsack/Up");
        Assert.Equal(1003, Current());
        // After Continue, each check confirms a saved trigger comes back already done without its
        // scare: no heartbeat at the door, and no scare sound or blood at the pot.
        Do("click Canvas/StartPanel/Continue", "click " + G + "s1/ToS3");
        Assert.True(Shown(G + "s3/Plate/candle/candleClose"));
        ScenesManager.Instance.ChangeScene("s1");
        Assert.True(Shown(G + "s1/KeyPick"));
        Assert.DoesNotContain("sound: 心跳", Said("click " + G + "s1/DoorOpen"));
        Assert.False(Shown(G + "s2/Hint"));
        Assert.DoesNotContain("惊悚音效", Said("click " + G + "s2/Pot"));
        Assert.True(Shown(G + "s2/Pot/ValveOpen") && !Shown(G + "s2/Blood"));
        ScenesManager.Instance.ChangeScene("s4");
        // The radio shows Song1 because Song0 was clicked before the relaunch.
        Assert.True(Shown(G + "s4/Radio/Song1") && Shown(G + "s4/Num4") && !Shown(G + "s4/Radio/Song0"));
    }

    [Fact]
    public void ScenesChangeBehindTheBlackMaskAndHomeOpensTheSystemPanel()
    {
        // The scene swap to s3 happens at once while the black mask is nearly opaque. Half a
        // second later the mask has faded to zero.
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/ToS3");
        Assert.True(Shown(G + "s3") && !Shown(G + "s1"));
        Assert.True(Get<CanvasGroup>("Canvas/BlackMask").alpha > 0.9f);
        Do("wait 0.5");
        Assert.Equal(0, Get<CanvasGroup>("Canvas/BlackMask").alpha);
        // An empty scene name leaves s3 in place.
        ScenesManager.Instance.ChangeScene("");
        Assert.True(Shown(G + "s3"));
        // Home hides the scene under the system panel, and the panel's Continue brings s3 back.
        Do("click " + G + "Home");
        Assert.True(Get<CanvasGroup>("Canvas/SystemPanel").alpha == 1 && !Shown(G + "s3"));
        Do("click Canvas/SystemPanel/Continue");
        Assert.True(Get<CanvasGroup>("Canvas/SystemPanel").alpha == 0 && Shown(G + "s3"));
    }

    [Fact]
    public void KnapsackAddsCyclesSelectsUsesAndSavesItems()
    {
        // Picking up the cup adds 1007, shows its name and creates an ItemUI clone with the cup
        // sprite. The name text hides again within two seconds.
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/CupPick");
        Assert.Equal("Empty cup", Get<Text>("Canvas/Knapsack/NameText").text);
        Assert.Equal("cup", Get<Image>("Canvas/Knapsack/ItemBg/ItemUI(Clone)").sprite.name);
        Do("wait 2");
        Assert.False(Shown("Canvas/Knapsack/NameText"));
        Give(1001, 1004);
        // Itemlist holds the ids in pickup order, each followed by a comma, hence the trailing
        // comma.
        Assert.Equal("1007,1001,1004,", PlayerPrefs.GetString("Itemlist"));
        // Down lands on 1007, and Up from 1007 wraps to 1004, the last id in the list, so the
        // slots cycle both ways.
        Do("click Canvas/Knapsack/Down");
        Assert.Equal(1007, Current());
        Do("click Canvas/Knapsack/Up");
        Assert.Equal(1004, Current());
        // Equip selects the current item and tints the third slot to a red value of 0.2. UseItem
        // then succeeds only for the selected id.
        Do("click Canvas/Knapsack/Equip");
        var slot = Go("Canvas/Knapsack/ItemBg").transform.GetChild(2).GetComponent<Image>();
        Assert.Equal(0.2f, slot.color.r);
        Assert.True(Knapsack.Instance.UseItem(1004) && !Knapsack.Instance.UseItem(1001));
        // Equipping again deselects and restores the tint, so UseAndDestroy fails with nothing
        // selected.
        Do("click Canvas/Knapsack/Equip");
        Assert.Equal(1f, slot.color.r);
        Assert.False(Knapsack.Instance.UseAndDestroy(1004));
        Do("click Canvas/Knapsack/Equip");
        // Once 1004 is selected, UseAndDestroy removes it from the slots and from Itemlist, and
        // 1007 becomes current.
        Assert.True(Knapsack.Instance.UseAndDestroy(1004));
        Assert.Equal(1007, Current());
        Assert.Equal("1007,1001,", PlayerPrefs.GetString("Itemlist"));
        // Each remaining item must be selected before it can be destroyed. After the last one,
        // Itemlist is empty.
        Do("click Canvas/Knapsack/Equip");
        Knapsack.Instance.UseAndDestroy(1007);
        Do("click Canvas/Knapsack/Equip");
        Assert.True(Knapsack.Instance.UseAndDestroy(1001));
        Assert.Equal("", PlayerPrefs.GetString("Itemlist"));
        Give(1001);
        // The K key clears the save, so the newly given 1001 is not in Itemlist and hasSave is 0.
        Do("key K");
        Assert.Equal("", PlayerPrefs.GetString("Itemlist"));
        Assert.Equal(0, PlayerPrefs.GetInt("hasSave"));
    }

    [Fact]
    public void DoorIsBlockedByTheBattenRattlesWithoutTheKeyAndOpensWithIt()
    {
        Do("click Canvas/StartPanel/NewGame");
        Give(1002, 1007);
        Equip(1002);
        // While the batten is across the door, clicking it prints nothing, even with 1002
        // selected.
        Assert.Equal("", Said("click " + G + "s1/Door"));
        Do("click " + G + "s1/Batten");
        Equip(1007);
        // With the batten gone and 1007 selected, the door plays the mistake sound and shows the
        // locked message.
        Assert.Contains("sound: mistake", Said("click " + G + "s1/Door"));
        Assert.Equal("The door is locked.", Get<Text>("Canvas/Dialog/Text").text);
        // The handle is sampled mid-rattle at 0.06 seconds and again at 0.26 seconds, by which
        // time it is back at zero rotation.
        Do("wait 0.06");
        Assert.NotEqual(0, Go(G + "s1/Door/Handle").transform.rotation.eulerAngles.z);
        Do("wait 0.2");
        Assert.Equal(0, Go(G + "s1/Door/Handle").transform.rotation.eulerAngles.z);
        Equip(1002);
        // With 1002 selected the door opens, and TriggerDoor1002 records it.
        Assert.Contains("sound: open", Said("click " + G + "s1/Door"));
        Assert.True(Shown(G + "s1/DoorOpen"));
        Assert.Equal(1, PlayerPrefs.GetInt("TriggerDoor1002"));
    }

    [Fact]
    public void CodeBoxDigitsWrapAndOnlyTheRightCodeOpens()
    {
        Do("click Canvas/StartPanel/NewGame");
        // Ten clicks bring Digit0 back to 0, showing that the wheel wraps at ten. One more click
        // sets it to 1, and the code 1000 fails.
        for (int i = 0; i < 10; i++)
        {
            Do("click " + G + "s1/CodeBox/Digit0");
        }
        Assert.Equal("0", Get<Text>(G + "s1/CodeBox/Digit0/Text").text);
        Do("click " + G + "s1/CodeBox/Digit0", "click " + G + "s1/CodeBox/Check");
        Assert.False(Shown(G + "s1/KeyPick"));
        // These 24 clicks set the other wheels to 9, 8 and 7. The code 1987 opens the box, shows
        // an interstitial ad and stores TriggerCodeBox0.
        for (int i = 0; i < 24; i++)
        {
            Do("click " + G + "s1/CodeBox/Digit" + (i < 9 ? 1 : i < 17 ? 2 : 3));
        }
        var said = Said("click " + G + "s1/CodeBox/Check");
        Assert.Contains("sound: open", said);
        Assert.Contains("ad: interstitial shown", said);
        Assert.True(Shown(G + "s1/KeyPick"));
        Assert.Equal(1, PlayerPrefs.GetInt("TriggerCodeBox0"));
    }

    [Fact]
    public void ClockHandsCoolDownDigitsWrapAndTheRightTimeOpensASecondLater()
    {
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/ToS3", "click " + G + "s3/Clock/Hour");
        // After the first Hour click, hourNum still reads 0.
        Assert.Equal(0, Get<HorologeNumberBox>(G + "s3/Clock").hourNum);
        for (int i = 0; i < 10; i++)
        {
            // Each pass waits 0.25 seconds, clicks a hand, then clicks Hour at once. That second
            // click is expected to fall within the cooldown, leaving four counted hour steps and
            // six minute steps.
            Do("wait 0.25", "click " + G + "s3/Clock/" + (i < 4 ? "Hour" : "Minute"), "click " + G + "s3/Clock/Hour");
        }
        // Num0 is clicked three times, Num1 twice and Num2 four times. Num0 then reads 1 and Num2
        // has wrapped to 0.
        foreach (var digit in new[] { 0, 0, 0, 1, 1, 2, 2, 2, 2 })
        {
            Do("click " + G + "s3/Clock/Num" + digit);
        }
        Assert.Equal("1", Get<Text>(G + "s3/Clock/Num0/Text").text);
        Assert.Equal("0", Get<Text>(G + "s3/Clock/Num2/Text").text);
        // Six minute steps put the minute hand at 180 degrees, which is 30 degrees per step,
        // compared to one decimal place.
        Assert.Equal(180, Go(G + "s3/Clock/Minute").transform.rotation.eulerAngles.z, 1);
        // Three more Num2 clicks and four Num3 clicks finish the entry. The glass pickup appears
        // between 0.9 and 1.1 seconds after the last click.
        Do("click " + G + "s3/Clock/Num2", "click " + G + "s3/Clock/Num2", "click " + G + "s3/Clock/Num2");
        Do("click " + G + "s3/Clock/Num3", "click " + G + "s3/Clock/Num3", "click " + G + "s3/Clock/Num3", "click " + G + "s3/Clock/Num3", "wait 0.9");
        Assert.False(Shown(G + "s3/GlassPick"));
        Do("wait 0.2");
        Assert.True(Shown(G + "s3/GlassPick"));
        Assert.Equal(1, PlayerPrefs.GetInt("TriggerClock0"));
    }

    [Fact]
    public void PlateTakesCandleFlameAndGlassInOrderThenGivesTheGlassBack()
    {
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/ToS3");
        bool told = false;
        // The flag records whether OnPutGlass fires, both when the glass is placed and when it is
        // taken back.
        PlateTrigger.Instance.OnPutGlass += () => told = true;
        Give(1005, 1004, 1010);
        Equip(1005);
        // 1005 on the empty plate does nothing. 1004 then puts down the unlit candle and changes
        // the tip.
        Do("click " + G + "s3/Plate");
        Assert.False(Shown(G + "s3/Plate/candle/candleClose"));
        Equip(1004);
        Do("click " + G + "s3/Plate");
        Assert.True(Shown(G + "s3/Plate/candle/candleClose"));
        Assert.Equal("Light the candle on the plate.", Get<Text>("Canvas/Tips").text);
        Equip(1005);
        // Selecting 1005 again lights the candle, shows the shadow and blocks input. About a
        // second later glass breaks, Num6 appears and the cover responds again.
        Assert.Contains("sound: 惊悚音效", Said("click " + G + "s3/Plate"));
        Assert.True(Shown(G + "s3/Plate/candle/candleOpen") && Shown(G + "s3/DarkShadow3"));
        Assert.Contains("input is blocked", Said("click " + G + "s3/Cover"));
        Assert.Contains("sound: 玻璃碎裂", Said("wait 1"));
        Assert.True(Shown(G + "s3/Num6"));
        Assert.DoesNotContain("blocked", Said("click " + G + "s3/Cover"));
        Equip(1010);
        // Placing 1010 completes the plate, and TriggerPlate0 stores its state as the string 11.
        Do("click " + G + "s3/Plate");
        Assert.True(Shown(G + "s3/Plate/glass") && PlateTrigger.Instance.isComplete && told);
        Assert.Equal("Look at the wall in the dark.", Get<Text>("Canvas/Tips").text);
        Assert.Equal("11", PlayerPrefs.GetString("TriggerPlate0"));
        told = false;
        // Clicking the completed plate returns 1010 to the knapsack, clears isComplete and fires
        // the event again. The glass shrinks and is hidden by 0.6 seconds.
        Do("click " + G + "s3/Plate", "wait 0.3");
        Assert.True(Current() == 1010 && !PlateTrigger.Instance.isComplete && told);
        Assert.True(Go(G + "s3/Plate/glass").transform.localScale.x < 1);
        Do("wait 0.3");
        Assert.False(Shown(G + "s3/Plate/glass"));
    }

    [Fact]
    public void PotScaresOnceThenTogglesValveAndWater()
    {
        Do("click Canvas/StartPanel/NewGame");
        ScenesManager.Instance.ChangeScene("s2");
        // The first click scares: blood shows, the valve opens, and input is still blocked at 1.9
        // seconds.
        Assert.Contains("sound: 惊悚音效", Said("click " + G + "s2/Pot"));
        Assert.True(Shown(G + "s2/Blood") && Shown(G + "s2/Pot/ValveOpen"));
        Assert.Contains("input is blocked", Said("wait 1.9", "click " + G + "s2/ToS1"));
        // By 2.1 seconds the game is in s4 with Num4 and water visible, and Pot is saved as 1.
        Do("wait 0.2");
        Assert.True(Shown(G + "s4/Num4") && Shown(G + "s4/Water") && !Shown(G + "s2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Pot"));
        ScenesManager.Instance.ChangeScene("s2");
        // Later clicks only toggle the valve. Because s4 is inactive here, the water is checked
        // through activeSelf.
        Do("click " + G + "s2/Pot");
        Assert.True(Shown(G + "s2/Pot/ValveClose") && !Go(G + "s4/Water").activeSelf && !Shown(G + "s2/Blood"));
        Do("click " + G + "s2/Pot");
        Assert.True(Shown(G + "s2/Pot/ValveOpen") && Go(G + "s4/Water").activeSelf);
    }

    [Fact]
    public void BathtubFillsTheCupOnlyAfterTheWaterRuns()
    {
        Do("click Canvas/StartPanel/NewGame");
        Give(1007);
        ScenesManager.Instance.ChangeScene("s2");
        Equip(1007);
        // Until the tap has run, the bathtub leaves 1007 unchanged.
        Do("click " + G + "s2/Bathtub");
        Assert.Equal(1007, Current());
        Do("click " + G + "s2/Tap");
        // After the tap, 1007 is replaced by 1008, and Itemlist holds only 1008.
        Assert.Contains("sound: water", Said("click " + G + "s2/Bathtub"));
        Assert.Equal(1008, Current());
        Assert.Equal("1008,", PlayerPrefs.GetString("Itemlist"));
    }

    [Fact]
    public void BoxHidesItsLidWhileHeldAndOpensWithTheScrewdriver()
    {
        Do("click Canvas/StartPanel/NewGame");
        ScenesManager.Instance.ChangeScene("s2");
        // Pressing without 1003 hides the lid and shows a message. Releasing puts the lid back
        // with the mistake sound and no lighter.
        Do("press " + G + "s2/Box");
        Assert.False(Shown(G + "s2/Box/Lid"));
        Assert.Equal("The lid will not come off by hand.", Get<Text>("Canvas/Dialog/Text").text);
        Assert.Contains("sound: mistake", Said("release " + G + "s2/Box"));
        Assert.True(Shown(G + "s2/Box/Lid") && !Shown(G + "s2/LighterPick"));
        Give(1003);
        Equip(1003);
        // With 1003 selected, a press reveals the lighter and leaves the lid visible.
        Do("press " + G + "s2/Box");
        Assert.True(Shown(G + "s2/LighterPick") && Shown(G + "s2/Box/Lid"));
    }

    [Fact]
    public void RecorderPlaysItsLinesWithInputBlockedThenOpens()
    {
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/ToS3");
        Assert.Contains("sound: audio", Said("click " + G + "s3/Recorder"));
        Assert.True(Shown(G + "s3/Recorder/Playing"));
        Assert.Equal("...is anyone there?", Get<Text>("Canvas/Dialog/Text").text);
        Assert.Contains("input is blocked", Said("wait 1.8", "click " + G + "s3/Cover"));
        Assert.Equal("The numbers are on the clock.", Get<Text>("Canvas/Dialog/Text").text);
        Do("wait 1.8");
        Assert.Equal("Don't look behind you.", Get<Text>("Canvas/Dialog/Text").text);
        Assert.Contains("sound: 互动音07", Said("wait 1.8"));
        Assert.True(Shown(G + "s3/DVPick"));
        Assert.Contains("sound: open", Said("click " + G + "s3/Cover"));
        Assert.False(Shown(G + "s3/Cover"));
    }

    [Fact]
    public void NightVisionDarknessAndGlassRevealTheHoleForGood()
    {
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/ToS3");
        int told = 0;
        // The counter shows OnDVEquip firing on equip and again when switching away.
        DVMask.Instance.OnDVEquip += () => told++;
        Give(1010, 1001);
        // With 1010 current, Equip shows the DV mask and makes the writing fully visible. Moving
        // Up hides both.
        Do("click Canvas/Knapsack/Equip");
        Assert.True(Shown("Canvas/DVMask") && Shown(G + "s3/Writing") && told == 1);
        Assert.Equal(1, Get<CanvasGroup>(G + "s3/Writing").alpha);
        Do("click Canvas/Knapsack/Up");
        Assert.True(!Shown("Canvas/DVMask") && told == 2);
        Assert.Equal(0, Get<CanvasGroup>(G + "s3/Writing").alpha);
        // DarkMask.Show switches the mask sprite to dark. With 1001 selected, the hole stays
        // invisible.
        DarkMask.Instance.Show();
        Assert.Equal("dark", Get<Image>("Canvas/DarkMask").sprite.name);
        Equip(1001);
        Assert.Equal(0, Get<CanvasGroup>(G + "s3/Hole").alpha);
        Equip(1010);
        // isComplete is set directly so the glass step can run without filling the plate.
        PlateTrigger.Instance.isComplete = true;
        Assert.Contains("sound: 玻璃碎裂", Said("click Canvas/Knapsack/Up", "click Canvas/Knapsack/Equip"));
        Assert.True(Shown(G + "s3/Hole/hole"));
        // Turning the light on at the s1 switch leaves the hole active and fully visible, so the
        // reveal lasts.
        Do("click Canvas/Knapsack/Up", "click " + G + "s3/ToS1", "click " + G + "s1/Switch");
        Assert.Equal("light", Get<Image>("Canvas/DarkMask").sprite.name);
        Assert.True(Go(G + "s3/Hole/hole").activeSelf);
        Assert.Equal(1, Get<CanvasGroup>(G + "s3/Hole").alpha);
    }

    [Fact]
    public void HintShowsOnceFadesAndDarkHintFollowsTheDarkness()
    {
        Do("click Canvas/StartPanel/NewGame");
        // Clearing the output first isolates the heartbeat played on arriving in s2.
        output.GetStringBuilder().Clear();
        ScenesManager.Instance.ChangeScene("s2");
        Assert.Contains("sound: 心跳", output.ToString());
        // At 1.9 seconds BlackShadow1 is saved and DarkHint is hidden. The hint fades from 2.1
        // seconds and is gone by 2.6.
        Do("wait 1.9");
        Assert.Equal(1, PlayerPrefs.GetInt("BlackShadow1"));
        Assert.Equal(0, Get<CanvasGroup>(G + "s2/DarkHint").alpha);
        Do("wait 0.2");
        Assert.True(Get<CanvasGroup>(G + "s2/Hint").alpha < 1);
        Do("wait 0.5");
        Assert.False(Shown(G + "s2/Hint"));
        // Each Show call toggles the darkness, and DarkHint follows it.
        DarkMask.Instance.Show();
        Assert.Equal(1, Get<CanvasGroup>(G + "s2/DarkHint").alpha);
        DarkMask.Instance.Show();
        Assert.Equal(0, Get<CanvasGroup>(G + "s2/DarkHint").alpha);
        ScenesManager.Instance.ChangeScene("s1");
        // A revisit after BlackShadow1 is saved plays no heartbeat and shows no hint.
        output.GetStringBuilder().Clear();
        ScenesManager.Instance.ChangeScene("s2");
        Assert.DoesNotContain("sound: 心跳", output.ToString());
        Assert.False(Shown(G + "s2/Hint"));
    }

    [Fact]
    public void EndingPlaysThreeFramesThenReturnsToTheStartPanelAndUnlocksTheCollection()
    {
        Do("click Canvas/StartPanel/NewGame");
        ScenesManager.Instance.ChangeScene("s3");
        // The hole is activated directly so its exit can be clicked without solving the puzzles.
        Go(G + "s3/Hole/hole").SetActive(true);
        var said = Said("click " + G + "s3/Hole/hole/Exit");
        Assert.Contains("sound: 心跳", said);
        Assert.Contains("sound: music stopped", said);
        Assert.Equal("end1", Get<Image>("Canvas/EndAnimation").sprite.name);
        // Only collection 0 is unlocked by the ending.
        Assert.True(UIManager.Instance.IsGetCollection(0) && !UIManager.Instance.IsGetCollection(1));
        // Timing from the exit click: the black mask is full by 1 second, end2 by 3.5, and end3
        // with its sound by 6. By 9 seconds the music loops, an interstitial is shown and the
        // start panel is back.
        Do("wait 1");
        Assert.Equal(1, Get<CanvasGroup>("Canvas/BlackMask").alpha);
        Do("wait 2.5");
        Assert.Equal("end2", Get<Image>("Canvas/EndAnimation").sprite.name);
        Assert.Contains("sound: 惊悚音效", Said("wait 2.5"));
        Assert.Equal("end3", Get<Image>("Canvas/EndAnimation").sprite.name);
        said = Said("wait 3");
        Assert.Contains("sound: music (loop)", said);
        Assert.Contains("ad: interstitial", said);
        Assert.True(Get<CanvasGroup>("Canvas/StartPanel").alpha == 1 && !Shown("Canvas/EndAnimation"));
    }

    [Fact]
    public void SystemPanelMutesAndResetStartsANewGameKeepingTheCollection()
    {
        Do("click Canvas/StartPanel/NewGame", "click " + G + "Home", "click Canvas/SystemPanel/musicBg");
        Assert.True(Shown("Canvas/SystemPanel/musicBg/close"));
        // Clicking musicBg shows its close icon and mutes the AudioManager source.
        Assert.True(Get<AudioSource>("AudioManager").mute);
        Do("click Canvas/SystemPanel/Back");
        Assert.Equal(1, Get<CanvasGroup>("Canvas/StartPanel").alpha);
        // The click sound still plays when audioBg is toggled, while opening the shop plays
        // nothing.
        Assert.Contains("sound: click", Said("click Canvas/StartPanel/System", "click Canvas/SystemPanel/audioBg"));
        Assert.True(Shown("Canvas/SystemPanel/audioBg/close"));
        Assert.DoesNotContain("sound", Said("click Canvas/SystemPanel/Shop"));
        Assert.Equal(1, Get<CanvasGroup>("Canvas/ShopPanel").alpha);
        Do("click Canvas/ShopPanel/Close", "click Canvas/SystemPanel/Exit");
        Assert.Equal(0, Get<CanvasGroup>("Canvas/SystemPanel").alpha);
        Give(1001);
        UIManager.Instance.UnlockCollection(1);
        var oldGame = Go(G + "s1");
        Do("click Canvas/StartPanel/System", "click Canvas/SystemPanel/Reset");
        // The old game object compares equal to null once Reset destroys it. A new s1 and an empty
        // knapsack replace it, and hasSave is cleared.
        Assert.True(oldGame == null && Shown(G + "s1"));
        Assert.Equal(0, Go("Canvas/Knapsack/ItemBg").transform.childCount);
        Assert.True(Shown("Canvas/StartPanel/NewGame") && !Shown("Canvas/StartPanel/Continue"));
        Assert.Equal(0, PlayerPrefs.GetInt("hasSave"));
        // Collection survives the reset: unlocking index 1 stores 2, and the cup can be picked up
        // again as 1007.
        Assert.Equal(2, PlayerPrefs.GetInt("Collection"));
        Do("click Canvas/StartPanel/NewGame", "click " + G + "s1/CupPick");
        Assert.Equal(1007, Current());
    }

    [Fact]
    public void RewardVideosFromShopStartAndUIManagerEachGiveTwoTips()
    {
        // The first second lets the reward video load. Each of the three reward sources adds two
        // tips, for 6 in both the field and PlayerPrefs.
        Do("wait 1");
        Do("click Canvas/StartPanel/Ads", "wait 0.1");
        Assert.Equal("2", Get<Text>("Canvas/ShopPanel/TipsCount").text);
        Do("click Canvas/StartPanel/Shop", "click Canvas/ShopPanel/Ads", "wait 0.1", "click Canvas/UIManager/Reward", "wait 0.1");
        Assert.Equal(6, GameManager.Instance.tipsCount);
        Assert.Equal(6, PlayerPrefs.GetInt("tipsCount"));
    }

    [Fact]
    public void CollectionPanelsOpenFromTheStartPanel()
    {
        UIManager.Instance.UnlockCollection(1);
        // The index -1 is ignored, so only Piece1 shows.
        UIManager.Instance.UnlockCollection(-1);
        Do("click Canvas/StartPanel/Collection");
        Assert.True(Get<CanvasGroup>("Canvas/CollectionPanel").alpha == 1 && Get<CanvasGroup>("Canvas/StartPanel").alpha == 0);
        Assert.True(Shown("Canvas/CollectionPanel/Piece1") && !Shown("Canvas/CollectionPanel/Piece0"));
        Assert.False(UIManager.Instance.IsGetCollection(-1));
        UIManager.Instance.ChangeShowPanel("StartPanel");
        Do("click Canvas/StartPanel/Collection2");
        Assert.Equal(1, Get<CanvasGroup>("Canvas/CollectionPanel2").alpha);
    }

    [Fact]
    public void AdsLoadOnScheduleAnswerThroughTheirCallbacksAndSplashReloadsTheScene()
    {
        // Before loading finishes, a reward request reports nothing loaded. Loading then runs in
        // order: banner by 0.5 seconds, interaction by 0.8, reward video by 1.0.
        Assert.Contains("ad: no reward video loaded", Said("click GDT/Reward"));
        var said = Said("wait 0.5");
        Assert.Contains("ad: Init_Banner600_90", said);
        Assert.DoesNotContain("ad: Init_Interaction", said);
        Assert.Contains("ad: Init_Interaction", Said("wait 0.3"));
        Assert.Contains("ad: Init_HRewardVideo", Said("wait 0.2"));
        Assert.Contains("ad: reward video shown", Said("click GDT/Reward"));
        Assert.Contains("ad: interstitial shown", Said("click GDT/Interstitial"));
        Assert.Contains("ad: native ad shown", Said("click GDT/Native"));
        Assert.Contains("ad: BannerloadExpressAd_600_90", Said("click AdmobInterface/Banner"));
        Assert.Contains("ad: OkFKInformation", Said("click AdmobInterface/Information"));
        var admob = AdmobInterface.instance;
        System.Action first = () => { }, second = () => { };
        // Each RegisterEvent call overwrites both handlers, null included.
        admob.RegisterEvent(first, first);
        admob.RegisterEvent(second, null);
        Assert.True(admob.OnCompletedRewardVideo == second && admob.OnFailedRewardVideo == null);
        var startPanel = Go("Canvas/StartPanel");
        // Splash reloads the scene: the start panel is replaced, while AdmobInterface keeps its
        // instance and stays the only root of that name.
        Assert.Contains("ad: Splash", Said("click AdmobInterface/Splash"));
        Do("wait 0.1");
        Assert.True(startPanel == null && Shown("Canvas/StartPanel"));
        Assert.Same(admob, AdmobInterface.instance);
        Assert.Single(EngineHost.Roots, t => t.name == "AdmobInterface");
        // Rewards still work after the reload, giving 2 tips.
        Do("click Canvas/StartPanel/Ads", "wait 0.1");
        Assert.Equal(2, GameManager.Instance.tipsCount);
    }

    [Fact]
    public void DecorationsBlinkTurnAndTheRadioKeepsItsSong()
    {
        var fan = Go(G + "s1/Fan").transform;
        // The angle is read before New Game. After 0.48 seconds the fan has turned 45 degrees,
        // compared at zero decimal places.
        float turned = fan.rotation.eulerAngles.z;
        Do("click Canvas/StartPanel/NewGame", "wait 0.48");
        Assert.Equal(turned + 45, fan.rotation.eulerAngles.z, 0);
        ScenesManager.Instance.ChangeScene("s4");
        Do("wait 0.5");
        // The title's alpha, sampled at 0.5 and 1.5 seconds, is between 0.4 and 0.6 both times.
        Assert.InRange(Get<Image>(G + "s4/Title").color.a, 0.4f, 0.6f);
        Do("wait 1");
        Assert.InRange(Get<Image>(G + "s4/Title").color.a, 0.4f, 0.6f);
        // The song switch is saved and comes back after a relaunch.
        Do("click " + G + "s4/Radio/Song0");
        Relaunch();
        ScenesManager.Instance.ChangeScene("s4");
        Assert.True(Shown(G + "s4/Radio/Song1") && !Shown(G + "s4/Radio/Song0"));
    }
}

/*
 * Builds the object tree in code. It creates the root managers and ad objects, then an inactive
 * Prefabs holder with the game and item-slot prefabs, then the Canvas with its masks, knapsack,
 * dialog, panels and UIManager, and last one copy of the game prefab under the Canvas. BuildGame
 * fills the game prefab's four scenes. The small helpers create named children and return them, so
 * calls nest, and Set writes private fields through reflection.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds in code what the Unity scene and its two prefabs (the game and the item slot) hold, with
/// the names the scripts look up and the buttons wired as the scene wires them.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        // GameManager's Awake writes to tipsCountText, which is assigned only further down, with
        // the shop panel.
        var gameManager = Node(null, "GameManager").AddComponent<GameManager>();
        Node(null, "LocalizationManager").AddComponent<LocalizationManager>();
        Node(null, "ItemManager").AddComponent<ItemManager>();
        Node(null, "AudioManager").AddComponent<AudioManager>();
        Node(null, "EventSystem").AddComponent<EventSystem>();
        var camera = Node(null, "Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // Both ad components share one object: AdmobInterface is handed the TtadManager built just
        // before it, and every button below calls that same TtadManager.
        var admob = Node(null, "AdmobInterface");
        var ttad = admob.AddComponent<TtadManager>();
        admob.AddComponent<AdmobInterface>().ttadManager = ttad;
        Button(admob, "Splash", ttad, t => t.ShowSplash());
        Button(admob, "Banner", ttad, t => t.BannerBtnClick());
        Button(admob, "BannerHide", ttad, t => t.BannerHidden());
        Button(admob, "Interaction", ttad, t => t.InteractionBtnClick());
        Button(admob, "LoadInformation", ttad, t => t.LoadInformation());
        Button(admob, "Information", ttad, t => t.inInformation());
        Button(admob, "InformationHide", ttad, t => t.InfoHidden());

        var gdtObject = Node(null, "GDT");
        var gdt = gdtObject.AddComponent<GDT>();
        gdt.image1 = (RectTransform)Node(gdtObject, "image1").transform;
        gdt.image2 = (RectTransform)Node(gdtObject, "image2").transform;
        Button(gdtObject, "Reward", gdt, g => g.ShowReward());
        Button(gdtObject, "Interstitial", gdt, g => g.ShowUnifiedInterstitial());
        Button(gdtObject, "Native", gdt, g => g.ShowNativeExpress());

        // Prefabs are assets, not in the scene: kept under an object that is never active.
        var prefabs = Node(null, "Prefabs", false);
        // Because it is built under the inactive holder, the prefab's objects stay inactive in the
        // hierarchy until the copy at the end is made.
        var gamePrefab = BuildGame(prefabs);
        var itemUI = Node(prefabs, "ItemUI");
        itemUI.AddComponent<Image>();
        itemUI.AddComponent<ItemUI>();

        var canvas = Node(null, "Canvas");
        // The mask starts on the "light" sprite, the same sprite stored as whiteSprite.
        var darkMask = Image(canvas, "DarkMask", "light").gameObject.AddComponent<DarkMask>();
        darkMask.darkSprite = Sprite("dark");
        darkMask.whiteSprite = Sprite("light");
        // 1001 is also the item ID of DVPick in scene s3.
        Node(canvas, "DVMask").AddComponent<DVMask>().ID = 1001;

        var knapsackObject = Node(canvas, "Knapsack");
        var knapsack = knapsackObject.AddComponent<Knapsack>();
        knapsack.itemUIPrefab = itemUI;
        Node(knapsackObject, "ItemBg");
        Text(knapsackObject, "NameText", "").gameObject.SetActive(false);
        Button(knapsackObject, "Up", knapsack, k => k.OnClickTopButton());
        Button(knapsackObject, "Down", knapsack, k => k.OnClickBottomButton());
        Button(knapsackObject, "Equip", knapsack, k => k.EquipItem());

        var tips = Text(canvas, "Tips", "");
        // TipsManager writes to the very Text it sits on.
        tips.gameObject.AddComponent<TipsManager>().tipsText = tips;
        var dialog = Node(canvas, "Dialog").AddComponent<Dialog>();
        // The line starts inactive; ShowDialogByKey switches it on and its timer switches it off
        // again.
        dialog.text = Text(dialog.gameObject, "Text", "");
        dialog.text.gameObject.SetActive(false);
        var end = Node(canvas, "EndAnimation");
        end.AddComponent<Image>();
        end.AddComponent<EndAnimation>().endSprite = new[] { Sprite("end1"), Sprite("end2"), Sprite("end3") };

        var startPanel = Panel<StartPanel>(canvas, "StartPanel");
        startPanel.newGameButton = Button(startPanel, "NewGame", startPanel, p => p.StartNewGame());
        // Continue starts inactive while the other start buttons show.
        startPanel.continueGameButton = Button(startPanel, "Continue", startPanel, p => p.ContinueGame(), false);
        Button(startPanel, "Shop", startPanel, p => p.ShowShop());
        Button(startPanel, "System", startPanel, p => p.ShowSystem());
        Button(startPanel, "Collection", startPanel, p => p.ShowCollection());
        Button(startPanel, "Collection2", startPanel, p => p.ShowCollection2());
        Button(startPanel, "Ads", startPanel, p => p.ShowAds());

        var systemPanel = Panel<SystemPanel>(canvas, "SystemPanel");
        // The panel gets the prefab itself, not the copy placed in the Canvas.
        systemPanel.Gameperfab = gamePrefab;
        // Button returns its object, so that object serves as the parent of an inactive "close"
        // child under each sound switch.
        Node(Button(systemPanel, "audioBg", systemPanel, p => p.OnClickMuteAudio()), "close", false);
        Node(Button(systemPanel, "musicBg", systemPanel, p => p.OnClickMuteMusic()), "close", false);
        Button(systemPanel, "Back", systemPanel, p => p.BackToStart());
        Button(systemPanel, "Shop", systemPanel, p => p.ShowShop());
        Button(systemPanel, "Continue", systemPanel, p => p.ContinueGame());
        Button(systemPanel, "Exit", systemPanel, p => p.OnClickExit());
        Button(systemPanel, "Reset", systemPanel, p => p.Reset());

        var shopPanel = Panel<ShopPanel>(canvas, "ShopPanel");
        // The tips counter lives inside the shop panel but is owned by GameManager.
        gameManager.tipsCountText = Text(shopPanel.gameObject, "TipsCount", "0");
        Button(shopPanel, "Ads", shopPanel, p => p.ShowAds());
        Button(shopPanel, "Close", shopPanel, p => p.Hide());

        var collectionPanel = Panel<CollectionPanel>(canvas, "CollectionPanel");
        // Piece0 and Piece1 match bits 0 and 1 of the saved collection number; the hole's Exit
        // button passes 0 to UnlockCollection.
        collectionPanel.collectionList = new[] { Node(collectionPanel.gameObject, "Piece0"), Node(collectionPanel.gameObject, "Piece1") };
        Button(collectionPanel, "Close", collectionPanel, p => p.Hide());
        var collectionPanel2 = Panel<BasePanel>(canvas, "CollectionPanel2");
        Button(collectionPanel2, "Close", collectionPanel2, p => p.Hide());

        Image(canvas, "BlackMask", null).gameObject.AddComponent<BlackMask>();
        var uiManager = Node(canvas, "UIManager").AddComponent<UIManager>();
        uiManager.collectionPanel = collectionPanel;
        uiManager.startPanel = startPanel;
        // panelArray is private, so Set writes it by reflection.
        Set(uiManager, "panelArray", new BasePanel[] { startPanel, systemPanel, shopPanel, collectionPanel, collectionPanel2 });
        Button(uiManager.gameObject, "Reward", uiManager, u => u.OnRewardBtnClick());

        // The scene holds one instance of the game prefab, drawn behind the UI.
        var game = UnityEngine.Object.Instantiate(gamePrefab, canvas.transform, false);
        // As index 0, the game is also listed first by show.
        game.transform.SetAsFirstSibling();
    }

    /// <summary>
    /// The game prefab: the ScenesManager with its four scenes, each starting hidden.
    /// </summary>
    static GameObject BuildGame(GameObject prefabs)
    {
        var game = Node(prefabs, "Game");
        game.tag = "MainGame";
        var scenes = game.AddComponent<ScenesManager>();
        Button(game, "Home", scenes, m => m.ShowSystemButton());
        // All four scenes start inactive; _sceneList keeps them in order s1 to s4, and the travel
        // buttons below name them "s1" to "s4".
        GameObject s1 = Node(game, "s1", false), s2 = Node(game, "s2", false), s3 = Node(game, "s3", false), s4 = Node(game, "s4", false);
        scenes._sceneList.AddRange(new[] { s1, s2, s3, s4 });

        // The door saves its opening under "Trigger" + "Door" + 1002, that is TriggerDoor1002;
        // 1002 is also the item ID of KeyPick.
        var door = Node(s1, "Door").AddComponent<DoorTrigger>();
        door.ID = 1002;
        door.Clip = Clip("open");
        door.mistkeClip = Clip("mistake");
        door.falseDialogKey = "Locked";
        door.handleTween = Node(door.gameObject, "Handle").AddComponent<HandleTween>();
        // The open door is an inactive button that BaseOpen switches on; clicking it moves to s2.
        door.openObject = Button(s1, "DoorOpen", scenes, m => m.ChangeScene("s2"), false);
        door.batten = new[] { Node(s1, "Batten") };
        door.batten[0].AddComponent<Draw>().clip = Clip("open");
        var codeBox = Node(s1, "CodeBox").AddComponent<CodeBox>();
        codeBox.Clip = Clip("open");
        codeBox.clickClip = Clip("click");
        codeBox.textList = new Text[4];
        for (int i = 0; i < 4; i++)
        {
            // Each lambda needs its own copy of the index; capturing the loop variable would give
            // every digit button the 4 left after the loop.
            int digit = i;
            codeBox.textList[i] = Text(Button(codeBox, "Digit" + i, codeBox, c => c.OnNumClick(digit)), "Text", "0");
        }
        Button(codeBox, "Check", codeBox, c => c.CheckWin());
        // rightNumArray is private, hence Set.
        Set(codeBox, "rightNumArray", new[] { 1, 9, 8, 7 });
        codeBox.openObject = Pick(s1, "KeyPick", 1002, false);
        // Item IDs 1007 and 1003 equal the IDs of the bathtub and box triggers in s2.
        Pick(s1, "CupPick", 1007);
        Pick(s1, "ScrewdriverPick", 1003);
        // The listener ignores its s1 target and calls the DarkMask singleton.
        Button(s1, "Switch", s1, s => DarkMask.Instance.Show());
        Node(s1, "Fan").AddComponent<RotateSelf>().speed = 90;
        Button(s1, "ToS3", scenes, m => m.ChangeScene("s3"));

        // The three shadows take save IDs 1, 2 and 3, one each; of the two here, only the second
        // sets needDark.
        var hint = Text(s2, "Hint", "A face in the mirror").gameObject.AddComponent<BaseBlackShadow>();
        hint.showLengthTime = 2;
        hint.clip = Clip("心跳");
        hint.blackShadowSaveID = 1;
        var darkHint = Text(s2, "DarkHint", "Eyes in the dark").gameObject.AddComponent<BaseBlackShadow>();
        darkHint.showLengthTime = 2;
        darkHint.needDark = true;
        darkHint.blackShadowSaveID = 2;
        var bathtub = Node(s2, "Bathtub").AddComponent<BathtubTrigger>();
        bathtub.ID = 1007;
        bathtub.Clip = Clip("water");
        Button(s2, "Tap", bathtub, b => b.GetWater());
        // The pot reaches into s4 for Num4 and Water, both of which start inactive there.
        var pot = Node(s2, "Pot").AddComponent<PotTrigger>();
        pot.valveClose = Node(pot.gameObject, "ValveClose");
        pot.valveOpen = Node(pot.gameObject, "ValveOpen", false);
        pot.blood = Node(s2, "Blood", false);
        pot.blood2 = Node(s2, "Blood2", false);
        pot.num4 = Text(s4, "Num4", "4").gameObject;
        pot.num4.SetActive(false);
        pot.water = Node(s4, "Water", false);
        var box = Node(s2, "Box").AddComponent<Audio1Trigger>();
        box.ID = 1003;
        box.Clip = Clip("open");
        box.mistkeClip = Clip("mistake");
        box.falseDialogKey = "Stuck";
        box.lid = Node(box.gameObject, "Lid");
        // The lighter carries 1005, while the candle pick beside it is visible from the start.
        box.openObject = Pick(s2, "LighterPick", 1005, false);
        Pick(s2, "CandlePick", 1004);
        Button(s2, "ToS1", scenes, m => m.ChangeScene("s1"));

        var plate = Node(s3, "Plate");
        plate.AddComponent<CanvasGroup>();
        Node(plate, "glass", false);
        var candle = Node(plate, "candle");
        Node(candle, "candleOpen", false);
        Node(candle, "candleClose", false);
        var plateTrigger = plate.AddComponent<PlateTrigger>();
        plateTrigger.Clip = Clip("open");
        // The shadow object starts inactive; PlateTrigger holds it as darkShadow3.
        var shadow = Node(s3, "DarkShadow3", false).AddComponent<DarkShadow3>();
        shadow.showLengthTime = 2;
        shadow.clip = Clip("惊悚音效");
        shadow.blackShadowSaveID = 3;
        shadow.Num6 = Text(s3, "Num6", "6").gameObject;
        shadow.Num6.SetActive(false);
        plateTrigger.darkShadow3 = shadow.gameObject;
        var clock = Node(s3, "Clock").AddComponent<HorologeNumberBox>();
        clock.Clip = Clip("open");
        clock.clickClip = Clip("click");
        clock.hour = Button(clock, "Hour", clock, c => c.OnClickHour()).transform;
        clock.minute = Button(clock, "Minute", clock, c => c.OnClickMinute()).transform;
        // numArray starts at four zeros, which matches the "0" on each of the four number buttons.
        clock.rightHour = 4;
        clock.rightMinute = 6;
        clock.numArray = new int[4];
        clock.rightNumArray = new[] { 1, 2, 3, 4 };
        clock.textArray = new[]
        {
            Text(Button(clock, "Num0", clock, c => c.OnClickNum0()), "Text", "0"),
            Text(Button(clock, "Num1", clock, c => c.OnClickNum1()), "Text", "0"),
            Text(Button(clock, "Num2", clock, c => c.OnClickNum2()), "Text", "0"),
            Text(Button(clock, "Num3", clock, c => c.OnClickNum3()), "Text", "0"),
        };
        clock.openObject = Pick(s3, "GlassPick", 1010, false);
        var recorder = Node(s3, "Recorder").AddComponent<Audio2Button>();
        recorder.audioButton = Node(recorder.gameObject, "Playing", false);
        recorder.openObject = Pick(s3, "DVPick", 1001, false);
        Node(s3, "Cover").AddComponent<Draw>().clip = Clip("open");
        var hole = Node(s3, "Hole").AddComponent<HoleTrigger>();
        hole.needDV = hole.needDark = hole.needGlass = true;
        hole.clip = Clip("玻璃碎裂");
        hole.hole = Node(hole.gameObject, "hole", false);
        // Exit sits inside the inactive hole, so it takes a click only once the hole object is
        // switched on.
        Button(hole.hole, "Exit", hole.hole, h =>
        {
            UIManager.Instance.UnlockCollection(0);
            EndAnimation.Instance.ShowEndAnimation();
        });
        Text(s3, "Writing", "The hour is 4").gameObject.AddComponent<OnDVToShow>().needDV = true;
        Button(s3, "ToS1", scenes, m => m.ChangeScene("s1"));
        Button(s3, "ToS4", scenes, m => m.ChangeScene("s4"));

        var radio = Node(s4, "Radio").AddComponent<AudioSave>();
        // Song0 shows first. Clicking it runs Swap(audioList, 1), which hides Song0 and shows
        // Song1, and Song1 swaps back with 0. The list is read from the clicked radio rather than
        // from a captured array.
        radio.audioList = new[]
        {
            Button(radio, "Song0", radio, a => Swap(a.audioList, 1)),
            Button(radio, "Song1", radio, a => Swap(a.audioList, 0), false),
        };
        Image(s4, "Title", null).gameObject.AddComponent<FadeText>();
        Button(s4, "ToS3", scenes, m => m.ChangeScene("s3"));
        return game;
    }

    /// <summary>
    /// Works on exactly two entries: show picks the shown one (0 or 1), and 1 - show is the other.
    /// </summary>
    static void Swap(GameObject[] entries, int show)
    {
        entries[1 - show].SetActive(false);
        entries[show].SetActive(true);
    }

    /// <summary>
    /// parent may be null for a root object, a Component whose transform is used, or a GameObject;
    /// any other type fails the cast. Parenting keeps local values, and the active flag is set only
    /// after the object is placed.
    /// </summary>
    static GameObject Node(object parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent is Component c ? c.transform : ((GameObject)parent).transform, false);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the GameObject rather than the Button, so results nest as parents, openObject values
    /// or Text hosts.
    /// </summary>
    static GameObject Button<T>(object parent, string name, T target, Action<T> call, bool active = true) where T : UnityEngine.Object
    {
        var go = Node(parent, name, active);
        go.AddComponent<Button>().onClick.AddListener(target, call);
        return go;
    }

    /// <summary>
    /// An item lying in a scene: a click puts it in the knapsack and takes it away.
    /// </summary>
    static GameObject Pick(GameObject parent, string name, int id, bool active = true)
    {
        var go = Node(parent, name, active);
        // The listener's target is the pick's own object, so each copy hides itself after passing
        // id to the knapsack.
        go.AddComponent<Button>().onClick.AddListener(go, g =>
        {
            Knapsack.Instance.GetItemByID(id);
            g.SetActive(false);
        });
        return go;
    }

    static T Panel<T>(GameObject canvas, string name) where T : BasePanel
    {
        // The CanvasGroup goes on before the panel script, so BasePanel's Group finds it on first
        // use.
        var go = Node(canvas, name);
        go.AddComponent<CanvasGroup>();
        return go.AddComponent<T>();
    }

    static Text Text(GameObject parent, string name, string text)
    {
        var label = Node(parent, name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Image(GameObject parent, string name, string sprite)
    {
        var image = Node(parent, name).AddComponent<Image>();
        // A null name leaves the image without a sprite instead of loading one.
        image.sprite = sprite == null ? null : Sprite(sprite);
        return image;
    }

    static Sprite Sprite(string name)
    {
        // Resources.Load returns null when no asset has that name, which leaves the field unset.
        return Resources.Load<Sprite>("Sprites/" + name);
    }

    static AudioClip Clip(string name)
    {
        // Clips come from the same Audio folder that AudioManager.GetClipByName reads.
        return Resources.Load<AudioClip>("Audio/" + name);
    }

    /// <summary>
    /// Sets a private [SerializeField] field, as the inspector does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // A name that GetField cannot find gives null, and the SetValue call then throws
        // NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}

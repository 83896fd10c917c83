/*
 * Builds every object of the game inside Engine.Load: audio sources, saved values, the player and
 * camera, a pool of trap objects, the road with its trap placers and fixed traps, and the UI
 * panels. Each script's fields are wired to the objects built for it. Panel and Pooled record what
 * they make in the static hidden list. PanelManager receives every panel reference, and then the
 * last loop of Create deactivates each recorded object recursively, so panels and pooled traps
 * exist fully wired but inactive.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's scene, built in code as the editor's scene file holds it: the objects, their scripts and
/// the fields those scripts read. Panels and pooled traps start hidden; PanelManager shows the main menu.
/// </summary>
public static class Scene {
    /// <summary>
    /// Filled only during Create and cleared at its start, so a rebuild never deactivates objects
    /// left from an earlier build.
    /// </summary>
    static List<GameObject> hidden = new List<GameObject>();

    public static void Build() {
        Engine.Load(Create);
    }

    /// <summary>
    /// The position is set after parenting, so x, y and z are local to the parent; on a root object
    /// they are world coordinates.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f) {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Every component added this way sits on its own new child object named name, not on the
    /// parent.
    /// </summary>
    static T Add<T>(string name, GameObject parent) where T : Component, new() {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Recording the panel in hidden lets it be wired while active and switched off only at the end
    /// of Create.
    /// </summary>
    static GameObject Panel(string name, GameObject parent = null) {
        GameObject go = Obj(name, parent);
        hidden.Add(go);
        return go;
    }

    /// <summary>
    /// A placer on the road, with three spots when it places at spots.
    /// </summary>
    static T Placer<T>(GameObject road) where T : Component, new() {
        // Placers are spaced by the road's child count at the time of the call. Trap01Util lands
        // at local z 0, Trap02Util at 20, Trap03Util at 40, and Trap13Util, the thirteenth, at
        // 240. The Path made under Trap03Util is not a road child, so it does not shift the count.
        GameObject util = Obj(typeof(T).Name, road, 0f, 0f, road.transform.GetChildCount() * 20f);
        T placer = util.AddComponent<T>();
        // Only a T declaring a public field named positions gets spots: left at x -3, middle at z
        // 2, right at x 3, all children of the placer.
        FieldInfo positions = typeof(T).GetField("positions");
        if (positions != null) {
            positions.SetValue(placer, new Transform[] {
                Obj("Spot", util, -3f).transform, Obj("Spot", util, 0f, 0f, 2f).transform, Obj("Spot", util, 3f).transform });
        }
        return placer;
    }

    /// <summary>
    /// A pooled trap of that number, with T on a child.
    /// </summary>
    static T Pooled<T>(ObjectPool pool, int number) where T : Component, new() {
        // Number 1 gives trap01 and 13 gives trap13; the tag equals the name, which is what
        // ObjectPool.getObject matches when handing a trap out.
        GameObject trap = Obj(string.Format("trap{0:D2}", number), pool.gameObject);
        trap.tag = trap.name;
        pool.objects.Add(trap);
        hidden.Add(trap);
        // The component goes on a child named after the type, so a trigger sits one level below
        // the pooled root.
        return Add<T>(typeof(T).Name, trap);
    }

    /// <summary>
    /// One label child per name, returned in the order given, so callers index the result by that
    /// order.
    /// </summary>
    static UILabel[] Labels(GameObject parent, params string[] names) {
        UILabel[] labels = new UILabel[names.Length];
        for (int i = 0; i < names.Length; i++) {
            labels[i] = Add<UILabel>(names[i], parent);
        }
        return labels;
    }

    static void Create() {
        hidden.Clear();
        GameObject music = Obj("Music");
        Add<AudioSource>("UI_box_open", music);
        Add<AudioSource>("UI_buy", music);
        Obj("PersistValues").AddComponent<PersistValues>();

        Player player = Obj("Player", null, 10f, 0f, 20f).AddComponent<Player>();
        player.models = new GameObject[] { Obj("Model0", player.gameObject), Obj("Model1", player.gameObject), Obj("Model2", player.gameObject) };
        // Only Model0 stays active at the start.
        player.models[1].active = false;
        player.models[2].active = false;
        player.savePoint = Obj("SavePoint", null, 10f, 0f, 20f).transform;

        GameObject camera = Obj("Camera", null, 10f, 5f, 10f);
        camera.AddComponent<smoothfollow>();
        camera.AddComponent<FPSCounter>();
        camera.AddComponent<fps>();

        ObjectPool pool = Obj("Pool").AddComponent<ObjectPool>();
        // Three rounds of kinds 1 to 13 make 39 pooled traps, three per tag; kind 13 carries only
        // a plain Collider.
        for (int i = 0; i < 3; i++) {
            Pooled<Trap01Trigger>(pool, 1);
            Pooled<Trap02Trigger>(pool, 2);
            Pooled<Trap03Trigger>(pool, 3);
            Pooled<Trap04Trigger>(pool, 4);
            Pooled<Trap05Trigger>(pool, 5);
            Pooled<Trap06Trigger>(pool, 6);
            Pooled<Trap07Trigger>(pool, 7);
            Pooled<Trap08Trigger>(pool, 8);
            Pooled<Trap09Trigger>(pool, 9);
            Pooled<Trap10Trigger>(pool, 10);
            Pooled<Trap11Trigger>(pool, 11);
            Trap12Trigger monster = Pooled<Trap12Trigger>(pool, 12);
            // The Animation sits on the trigger's own child object, the one Pooled returned.
            monster.ani = monster.gameObject.AddComponent<Animation>();
            Pooled<Collider>(pool, 13);
        }

        GameObject road = Obj("Road", null, 0f, 0f, 200f);
        Placer<Trap01Util>(road);
        Placer<Trap02Util>(road);
        Trap03Util trap03 = Placer<Trap03Util>(road);
        // The four Node children, in this order, are what SplineController reads as its nodes:
        // local x runs -6, -2, 2, 6 while z swings to 3 and then to -3.
        GameObject path = Obj("Path", trap03.gameObject);
        Obj("Node", path, -6f);
        Obj("Node", path, -2f, 0f, 3f);
        Obj("Node", path, 2f, 0f, -3f);
        Obj("Node", path, 6f);
        trap03.controller = path.AddComponent<SplineController>();
        Placer<Trap04Util>(road);
        Placer<Trap05Util>(road);
        Placer<Trap06Util>(road);
        Placer<Trap07Util>(road);
        Placer<Trap08Util>(road);
        Placer<Trap09Util>(road).localScale = new Vector3(2f, 2f, 2f);
        Placer<Trap10Util>(road).localScale = new Vector3(1f, 3f, 1f);
        Placer<Trap11Util>(road).shiftLength = 2f;
        Placer<Trap12Util>(road);
        Placer<Trap13Util>(road);

        // The fixed traps stand at road-local z 300 to 390, past the last placer at 240.
        Obj("RoundStone", road, 0f, 0f, 300f).AddComponent<RoundStoneControl>();
        GameObject saw = Obj("Saw", road, 0f, 2f, 310f);
        saw.AddComponent<SawControl>();
        // The activer at 305 is handed the saw built 5 units beyond it.
        Obj("Activer", road, 0f, 0f, 305f).AddComponent<TrapActiver>().trapObject = saw;
        Obj("SpineDoor", road, 0f, 0f, 320f).AddComponent<SpineDoorControl>();
        Obj("SpineTrap", road, 0f, 0f, 330f).AddComponent<SpineTrapControl>();
        Add<StoneDoorControl>("StoneDoor", Obj("StoneDoorBase", road, 0f, 0f, 340f));
        StubControl stub = Obj("Stub", road, 0f, 0f, 350f).AddComponent<StubControl>();
        // The plate at 345 is wired to the stub at 350, and like the stone door it sits on a child
        // of its base.
        Add<StubTrigger>("Plate", Obj("PlateBase", road, 0f, 0f, 345f)).stubController = stub;
        GameObject move = Obj("Trap08Move", road, 0f, 0f, 360f);
        Trap08Movement stones = move.AddComponent<Trap08Movement>();
        stones.lStone = Obj("LeftStone", move).transform;
        stones.rStone = Obj("RightStone", move).transform;
        // Each stone gets start and end markers: the left one from x -6 to -1, the right one from
        // 6 to 1.
        stones.lStart = Obj("LeftStart", move, -6f).transform;
        stones.lEnd = Obj("LeftEnd", move, -1f).transform;
        stones.rStart = Obj("RightStart", move, 6f).transform;
        stones.rEnd = Obj("RightEnd", move, 1f).transform;
        // The trps2 script's traps field points at a separate road child at the same z, not at its
        // own object.
        Obj("Trps2", road, 0f, 0f, 370f).AddComponent<trps2>().traps = Obj("Trps2Traps", road, 0f, 0f, 370f);
        Obj("Trap1", road, 0f, 0f, 380f).AddComponent<trap1>();
        Obj("Ground", road, 0f, 0f, 390f).AddComponent<Trponground>();
        // The checkpoint at road-local 150 lies between Trap08Util at 140 and Trap09Util at 160.
        Obj("Checkpoint", road, 0f, 0f, 150f).AddComponent<saveit>();

        // Manager stays bare until PanelManager is added near the end; the Back button below
        // already targets it.
        GameObject manager = Obj("Manager");
        GameObject main = Panel("Main");
        BetaPanel beta = main.AddComponent<BetaPanel>();
        beta.achievementObj = Obj("Achievement", main);
        beta.leaderboardObj = Obj("Leaderboard", main);
        CrystalUpdate crystal = Add<CrystalUpdate>("Crystal", main);
        // The crystal label shares the CrystalUpdate object rather than sitting on a child.
        crystal.crystalLabel = crystal.gameObject.AddComponent<UILabel>();
        main.AddComponent<AnchorOnEnable>();
        main.AddComponent<ChildPanelUtil>();

        GameObject choose = Panel("Choose");
        ChoosePanel choice = choose.AddComponent<ChoosePanel>();
        UILabel[] held = Labels(choose, "Revive", "ColorCrystal", "DoubleCrystal");
        choice.reviveLabel = held[0];
        choice.colorCrystalLabel = held[1];
        choice.doubleCrystalLabel = held[2];
        // Each choice label gets a Collider on its own object, so a click sent to Revive,
        // ColorCrystal or DoubleCrystal is refused while that collider is disabled.
        choice.reviveCollider = held[0].gameObject.AddComponent<Collider>();
        choice.colorCrystalCollider = held[1].gameObject.AddComponent<Collider>();
        choice.doubleCrystalCollider = held[2].gameObject.AddComponent<Collider>();

        GameObject help = Panel("Help");
        Add<HelpPaper>("Sheet", help);

        GameObject pause = Panel("Pause");
        PausePanel paused = pause.AddComponent<PausePanel>();
        UILabel[] pauseLabels = Labels(pause, "PauseScore", "PauseDistance", "PauseCrystal");
        paused.scoreLabel = pauseLabels[0];
        paused.distanceLabel = pauseLabels[1];
        paused.crystalLabel = pauseLabels[2];

        GameObject play = Panel("Play");
        RunningPanel running = play.AddComponent<RunningPanel>();
        UILabel[] hud = Labels(play, "Coins", "Score", "Countdown");
        running.coinLabel = hud[0];
        running.scoreLabel = hud[1];
        running.countDownLabel = hud[2];
        running.pausePanel = pause;
        running.runpanel = play;

        GameObject fail = Panel("Fail");
        FailPanel failed = fail.AddComponent<FailPanel>();
        UILabel[] failLabels = Labels(fail, "FailScore", "FailDistance", "FailCrystal");
        failed.ScoreLabel = failLabels[0];
        failed.DistanceLabel = failLabels[1];
        failed.CrystalLabel = failLabels[2];

        GameObject save = Panel("Save");
        save.AddComponent<savepane>();
        GameObject countDown = Panel("CountDown");
        countDown.AddComponent<CountDown>().countDownLabel = Add<UILabel>("CountDownLabel", countDown);

        GameObject book = Obj("Book", null, 400f, 100f);
        PanelInOut slide = book.AddComponent<PanelInOut>();
        // Left and Right are root markers at x -400 and 400 at the book's height; the book starts
        // at the right one.
        slide.left = Obj("Left", null, -400f, 100f).transform;
        slide.right = Obj("Right", null, 400f, 100f).transform;
        slide.leftPanels = main;
        GameObject pages = Obj("Pages", book);
        slide.rightPanels = pages;
        slide.backBookPanel = Obj("BackBook", book);
        // Back sends BackToMain to Manager; PanelManager later gets this same button as
        // backMessage, along with the BackToMain and BackToStore names.
        UIButtonMessage back = Add<UIButtonMessage>("Back", slide.backBookPanel);
        back.target = manager;
        back.functionName = "BackToMain";

        // The page panels are children of Pages under the book; Book and Pages are not in hidden
        // and stay active, while each page is switched off on its own.
        GameObject store = Panel("Store", pages);
        store.AddComponent<StorePanel>();
        GameObject mission = Panel("Mission", pages);
        for (int i = 1; i <= 3; i++) {
            MissionItemData row = Add<MissionItemData>("Mission" + i, mission);
            row.mission = new MissionItem { id = "3000" + i };
            row.completeSprite = Add<UISprite>("Done" + i, row.gameObject);
            row.completeSprite.spriteName = "complete";
        }
        GameObject setting = Panel("Setting", pages);
        setting.AddComponent<OptionsPanel>();

        GameObject character = Panel("Character", pages);
        CharacterPanel characters = character.AddComponent<CharacterPanel>();
        characters.it = player;
        characters.characters = new List<GameObject>();
        characters.characterDatas = new List<CharacterItem>();
        Transform chooser = Obj("Chooser", character).transform;
        string[] names = { "Runner", "Knight", "Ninja" };
        for (int i = 0; i < 3; i++) {
            characters.characters.Add(Obj("Char" + i, character));
            // Ids run 10001 to 10003 and prices 0, 500 and 1000; icons sit at x -100, 0 and 100,
            // each with a sprite and a collider so it can be clicked.
            characters.characterDatas.Add(new CharacterItem { id = "1000" + (i + 1), name = names[i], price = i * 500 });
            CharacterIcon icon = Add<CharacterIcon>("Icon" + i, character);
            icon.gameObject.AddComponent<UISprite>();
            icon.gameObject.AddComponent<Collider>();
            icon.transform.localPosition = new Vector3(i * 100f - 100f, -200f, 0f);
            icon.index = i;
            icon.id = "1000" + (i + 1);
            icon.spriteName = "char" + i;
            icon.chooseIcon = chooser;
        }
        UILabel[] characterLabels = Labels(character, "CharName", "CharPrice", "CharMoney");
        characters.nameLabel = characterLabels[0];
        characters.priceLabel = characterLabels[1];
        characters.yourmoney = characterLabels[2];
        characters.buyObj = Obj("Buy", character);
        characters.unlockedObj = Obj("Unlocked", character);
        characters.run = Obj("Run", character);
        // CharacterGrid gets an array built from the same Char objects the panel lists.
        character.AddComponent<CharacterGrid>().characters = characters.characters.ToArray();

        GameObject skill = Panel("Skill", pages);
        skill.AddComponent<ConsumerGrid>();
        string[] consumables = { "20006", "20007", "20008", "20009" };
        for (int i = 0; i < consumables.Length; i++) {
            ConsumerItemData row = Add<ConsumerItemData>("Item" + consumables[i], skill);
            // Prices run 100, 150, 200, 250 and quantities 1 to 4, so 20009 sells 4 for 250.
            row.item = new ConsumerItem { id = consumables[i], price = 100 + i * 50, quantity = i + 1 };
            row.priceLabel = Add<UILabel>("Price" + consumables[i], row.gameObject);
            row.amountLabel = Add<UILabel>("Amount" + consumables[i], row.gameObject);
        }

        GameObject upgrades = Panel("Upgrades", pages);
        upgrades.AddComponent<UpgradeGrid>();
        for (int i = 1; i <= 2; i++) {
            UpgradeItemData row = Add<UpgradeItemData>("Upgrade" + i, upgrades);
            // Ids come out as 50001 and 50002; each row has a buy object, a level slider and a
            // price label.
            row.item = new UpgradeItem { id = "5000" + i };
            row.buyButtonObj = Obj("UpgradeBuy" + i, row.gameObject);
            row.levelSlider = Add<UISlider>("Level" + i, row.gameObject);
            row.priceLabel = Add<UILabel>("UpgradePrice" + i, row.gameObject);
        }
        GameObject buyCoin = Panel("BuyCoin", pages);
        buyCoin.AddComponent<BuyCoinPanel>();
        GameObject moneyWarn = Panel("MoneyWarn");
        moneyWarn.AddComponent<MoneyWarnPanel>();
        GameObject moneyWarnWithoutBuy = Panel("MoneyWarnWithoutBuy");
        moneyWarnWithoutBuy.AddComponent<MoneyWarnPanel>();

        GameObject chest = Panel("Chest");
        // Set after Panel, so the chest sits at (0, 50, 500) instead of the origin.
        chest.transform.localPosition = new Vector3(0f, 50f, 500f);
        ChestPanel box = chest.AddComponent<ChestPanel>();
        chest.AddComponent<Animation>();
        box.aniName = "open";
        box.glowObj = Obj("Glow", chest);
        box.objs = new List<GameObject>();
        box.contents = new List<ChestItem>();
        // Weights 10, 60 and 30 sum to 100; objs and contents are appended together, so index i in
        // each names the same prize.
        Prize(box, "PrizeCharacter", true, "10002", 0, 10);
        Prize(box, "PrizeRevive", false, "20006", 2, 60);
        Prize(box, "PrizeTreasure", true, "40001", 0, 30);
        ChestOpenButton open = Add<ChestOpenButton>("OpenButton", chest);
        box.button = open.gameObject;
        open.chest = box;
        // The key id is the same id sold as the fourth consumable in the skill panel.
        open.costKeyId = "20009";
        open.costCrystalAmount = 100;
        open.keyObj = Obj("Key", open.gameObject);
        open.crystalObj = Obj("CrystalCost", open.gameObject);
        open.keyAmountLabel = Add<UILabel>("KeyCount", open.keyObj);

        GameObject treasure = Panel("Treasure");
        TreasureGrid treasures = treasure.AddComponent<TreasureGrid>();
        treasures.treasureImages = new List<UISprite>();
        for (int i = 1; i <= 30; i++) {
            // Thirty holders, item01 to item30, each with a UISprite child named treasure, are
            // added in order.
            treasures.treasureImages.Add(Add<UISprite>("treasure", Obj(string.Format("item{0:D2}", i), treasure)));
        }
        // UpdateData is non-public, so it is called by reflection, after the image list is
        // complete and before the final loop hides the panel.
        typeof(TreasureGrid).GetMethod("UpdateData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(treasures, null);
        TreasureItemContent content = Add<TreasureItemContent>("Detail", treasure);
        content.iconSprite = Add<UISprite>("DetailIcon", content.gameObject);
        content.amountLabel = Add<UILabel>("DetailAmount", content.gameObject);
        content.contentLabel = Add<UILabel>("DetailText", content.gameObject);

        GameObject score = Panel("Score");
        ScorePanel bests = score.AddComponent<ScorePanel>();
        UILabel[] bestLabels = Labels(score, "BestScore", "BestCoin", "BestDistance");
        bests.maxScoreLabel = bestLabels[0];
        bests.maxCoinLabel = bestLabels[1];
        bests.maxDistanceLabel = bestLabels[2];
        GameObject confirmExit = Panel("ConfirmExit");
        confirmExit.AddComponent<DialogExit>();
        GameObject gameExit = Panel("GameExit");
        gameExit.AddComponent<DialogExit>();

        // PanelManager is added only after every panel exists, and all its fields are set here.
        PanelManager panels = manager.AddComponent<PanelManager>();
        panels.CountDown = countDown;
        panels.panel = book;
        panels.savepanel = save;
        panels.mainPanel = main;
        panels.treasurePanel = treasure;
        panels.scorePanel = score;
        panels.storePanel = store;
        panels.settingPanel = setting;
        panels.playPanel = play;
        panels.failPanel = fail;
        panels.pausePanel = pause;
        panels.characterPanel = character;
        panels.skillPanel = skill;
        panels.upgradesPanel = upgrades;
        panels.buyCoinPanel = buyCoin;
        panels.missionPanel = mission;
        panels.moneyWarnPanel = moneyWarn;
        panels.moneyWarnWithoutBuyPanel = moneyWarnWithoutBuy;
        panels.choosePanel = choose;
        panels.chestPanel = chest;
        panels.helpPanel = help;
        panels.confirmExitPanel = confirmExit;
        panels.gameExitPanel = gameExit;
        panels.backMessage = back;
        panels.toMainName = "BackToMain";
        panels.toStoreName = "BackToStore";

        // Deactivates every recorded panel and pooled trap with its children; objects not
        // recorded, such as Book, Pages and Road, stay active.
        foreach (GameObject go in hidden) {
            go.SetActiveRecursively(false);
        }
    }

    static void Prize(ChestPanel box, string name, bool unlock, string id, int amount, int weight) {
        // Each prize is a ChestContent child of the chest; its weight goes to a parallel ChestItem
        // rather than the component.
        ChestContent prize = Add<ChestContent>(name, box.gameObject);
        prize.unlock = unlock;
        prize.id = id;
        prize.amount = amount;
        box.objs.Add(prize.gameObject);
        box.contents.Add(new ChestItem { probability = weight });
    }
}

/*
 * Plays each screen and game rule through the host's command lines. "prefs" seeds saved values,
 * "send" delivers a message to a named object, "wait" lets time pass and "swipe" steers the
 * player. Each test then checks labels, sprites, shown objects and saved values. Every test starts
 * from the scene GameTest built. Hit sets up one trap hit, and Placed finds the traps a placer has
 * laid out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of JOBS.md, played through the host's scene and commands.
/// </summary>
public class JobTests : GameTest {
    [Fact]
    public void StartRunSpendsTheChosenConsumables() {
        // With 1, 1 and 2 of these items held, Start opens Choose in place of Main, and ChooseBack
        // returns to Main.
        Run("prefs 20006 1", "prefs 20007 1", "prefs 20008 2", "send Manager ClickStart");
        Assert.True(Shown("Choose"));
        Assert.False(Shown("Main"));
        Run("send Manager ChooseBack");
        Assert.True(Shown("Main"));

        // Picking all three choices and playing spends one of each, so 0, 0 and 1 remain.
        Run("send Manager ClickStart", "send Choose OnSelectRevive true", "send Choose OnSelectColorCrystal true",
            "send Choose OnSelectDoubleCrystal true", "send Manager ClickPlay");
        Assert.Equal(PlayerState.normal, Player.self.m_playerState);
        Assert.True(Shown("Play"));
        Assert.False(Shown("Choose"));
        Assert.Equal(0, ConsumerItem.GetAmountById("20006"));
        Assert.Equal(0, ConsumerItem.GetAmountById("20007"));
        Assert.Equal(1, ConsumerItem.GetAmountById("20008"));
    }

    [Fact]
    public void ChoosePanelShowsHeldItemsAndSetsChoices() {
        // With only 20007 held, Revive reads 0 and its collider is off so it can't be picked,
        // while ColorCrystal shows 3 and stays clickable.
        Run("prefs 20007 3", "send Manager ClickStart");
        Assert.Equal("0", Text("Revive"));
        Assert.Equal("3", Text("ColorCrystal"));
        Assert.False(Find("Revive").GetComponent<Collider>().enabled);
        Assert.True(Find("ColorCrystal").GetComponent<Collider>().enabled);

        Run("send Choose OnSelectRevive true", "send Choose OnSelectColorCrystal true", "send Choose OnSelectDoubleCrystal true");
        Assert.True(Figures.Revivable);
        Assert.True(Figures.ColorCrystal);
        // Double crystal sets the multiplier to 2; taking it back returns it to 1.
        Assert.Equal(2, Figures.Multiplier);
        Run("send Choose OnSelectDoubleCrystal false");
        Assert.Equal(1, Figures.Multiplier);
    }

    [Fact]
    public void HudFollowsTheRunAndChangesGameTime() {
        StartRun();
        Figures.CurCoin = 7;
        Run("wait 1");
        Assert.Equal("coins:7", Text("Coins"));
        // The score label is parsed after its first six characters, and the assertion lets it
        // trail the live score by up to 2.
        Assert.InRange(int.Parse(Text("Score").Substring(6)), (int)Figures.CurScore - 2, (int)Figures.CurScore);
        Assert.True(Figures.CurScore > 5f);

        Run("send Play SpeedUp");
        Assert.Equal(2f, Time.timeScale);
        // The asserted values need each SpeedDown to halve the time scale: 2 to 1 to 0.5.
        Run("send Play SpeedDown", "send Play SpeedDown");
        Assert.Equal(0.5f, Time.timeScale);

        // With the clock frozen and the player dead, Revive's countdown must still advance,
        // because Engine's WaitForSeconds counts game time, which stands still at time scale 0. At
        // 1.5 s it reads 2, and by 3.1 s the player runs again and the countdown is gone.
        Time.timeScale = 0f;
        Player.self.m_playerState = PlayerState.dead;
        Run("send Play Revive", "wait 1.5");
        Assert.Equal("2", Text("Countdown"));
        Run("wait 1.6");
        Assert.Equal(PlayerState.normal, Player.self.m_playerState);
        Assert.False(Shown("Countdown"));
    }

    [Fact]
    public void PauseStopsTimeAndResumeCountsDown() {
        StartRun();
        Run("wait 1");
        // Pausing shows an interstitial ad and swaps Play for Pause; the three labels copy
        // distance, score and crystals as whole numbers.
        Assert.Contains("ad: showInterstitialAd gamepause", Output("send Manager Pause"));
        Assert.True(Shown("Pause"));
        Assert.False(Shown("Play"));
        Assert.Equal("Distance : " + (int)Figures.CurDistance, Text("PauseDistance"));
        Assert.Equal("Score : " + (int)Figures.CurScore, Text("PauseScore"));
        Assert.Equal("Crystal : 0", Text("PauseCrystal"));
        // Distance must not grow during a paused second.
        float distance = Figures.CurDistance;
        Run("wait 1");
        Assert.Equal(distance, Figures.CurDistance);

        // Resume counts down with time scale 0: 2 shows at 1.5 s, and by 3.1 s time runs at 1 and
        // distance grows again.
        Run("send Manager ResumeGame", "wait 1.5");
        Assert.Equal("2", Text("Countdown"));
        Assert.Equal(0f, Time.timeScale);
        Run("wait 1.6");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Shown("Play"));
        Assert.False(Shown("Pause"));
        Assert.True(Figures.CurDistance > distance);

        // Both ways out of pause lead to Main with the player idle, and PauseRestart also puts the
        // time scale back to 1.
        Run("send Manager Pause", "send Manager PauseRestart");
        Assert.True(Shown("Main"));
        Assert.Equal(PlayerState.idle, Player.self.m_playerState);
        Assert.Equal(1f, Time.timeScale);
        StartRun();
        Run("send Manager Pause", "send Manager pausetomenu");
        Assert.True(Shown("Main"));
        Assert.False(Shown("Pause"));
        Assert.Equal(PlayerState.idle, Player.self.m_playerState);
    }

    [Fact]
    public void DeathWithReviveGoesBackToTheSavePoint() {
        // Holds two revives and picks one, passes the checkpoint after a second, then dies on the
        // ground.
        Run("prefs 20006 2", "send Manager ClickStart", "send Choose OnSelectRevive true", "send Manager ClickPlay",
            "wait 1", "send Checkpoint OnTriggerEnter", "wait 1", "send Ground OnTriggerEnter");
        Assert.Equal(PlayerState.dead, Player.self.m_playerState);
        // With a revive chosen, death opens Save in place of Fail.
        Assert.True(Shown("Save"));
        Assert.False(Shown("Play"));

        // Saving puts the player at the point the checkpoint kept, spends the revive and freezes
        // time for a countdown that ends within 3.1 s.
        Run("send Save save");
        Near(new Vector3(0f, 0f, 350f), Player.self.transform.position);
        Assert.False(Figures.Revivable);
        Assert.True(Shown("CountDown"));
        Assert.Equal(0f, Time.timeScale);
        Run("wait 3.1");
        Assert.False(Shown("CountDown"));
        Assert.True(Shown("Play"));
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(PlayerState.normal, Player.self.m_playerState);

        // With no revive chosen, the next death goes straight to Fail with an interstitial ad.
        Assert.Contains("ad: showInterstitialAd gamegift", Output("send Ground OnTriggerEnter"));
        Assert.True(Shown("Fail"));
        Assert.False(Shown("Save"));

        // Restarting picks the one revive left; cancelling Save then still ends on Fail.
        Run("send Fail ClickRestart", "send Choose OnSelectRevive true", "send Manager ClickPlay", "send Ground OnTriggerEnter", "send Save cancel");
        Assert.True(Shown("Fail"));
        Assert.False(Shown("Save"));
    }

    [Fact]
    public void FailPanelShowsTheRunAndLeads() {
        StartRun();
        Run("wait 1");
        // Coins collected show on Fail as crystals.
        Figures.CurCoin = 5;
        Run("send Ground OnTriggerEnter");
        Assert.Equal("Crystal : 5", Text("FailCrystal"));
        Assert.Equal("Distance : " + (int)Figures.CurDistance, Text("FailDistance"));
        Assert.Equal("Score : " + (int)Figures.CurScore, Text("FailScore"));
        int score = (int)Figures.CurScore;

        Run("send Fail ClickRestart");
        Assert.True(Shown("Choose"));
        Assert.False(Shown("Fail"));
        // The second run dies at once, so the bests stay those of the first run: its score and 5
        // coins.
        Run("send Manager ClickPlay", "send Ground OnTriggerEnter", "send Manager Menu", "send Manager ClickScore");
        Assert.False(Shown("Main"));
        Assert.True(Shown("Score"));
        Assert.Equal("maxScore: " + score, Text("BestScore"));
        Assert.Equal("maxCoin: 5", Text("BestCoin"));
    }

    [Fact]
    public void ScorePanelShowsTheSavedBests() {
        // Bests seeded in prefs are shown as saved; rankback returns to Main.
        Run("prefs MaxScore 120", "prefs MaxCoin 7", "prefs MaxDistance 99", "send Manager ClickScore");
        Assert.False(Shown("Main"));
        Assert.Equal("maxScore: 120", Text("BestScore"));
        Assert.Equal("maxCoin: 7", Text("BestCoin"));
        Assert.Equal("maxDistance: 99", Text("BestDistance"));
        Run("send Manager rankback");
        Assert.True(Shown("Main"));
        Assert.False(Shown("Score"));
    }

    [Fact]
    public void BookPagesSlideInAndBack() {
        // Each book page slides Book from x 400 to -400 within half a second, then back on
        // BackToMain, with Back shown only while a page is open.
        foreach (string page in new[] { "Store", "Mission", "Setting" }) {
            Run("send Manager Click" + page, "wait 0.5");
            Assert.True(Shown(page));
            Assert.True(Shown("Back"));
            Assert.False(Shown("Main"));
            Assert.Equal(-400f, Find("Book").transform.position.x, 0.01f);

            Run("send Manager BackToMain", "wait 0.5");
            Assert.True(Shown("Main"));
            Assert.False(Shown(page));
            Assert.False(Shown("Back"));
            Assert.Equal(400f, Find("Book").transform.position.x, 0.01f);
        }
    }

    [Fact]
    public void StorePagesPointTheBackButton() {
        // Each store sub-page hides Store and points the shared Back button at BackToStore; one
        // click returns to Store and restores BackToMain. The Skills page's object is named Skill.
        Run("send Manager ClickStore", "wait 0.5");
        foreach (string page in new[] { "Character", "Skills", "Upgrades", "BuyCoin" }) {
            Run("send Manager Show" + page + "Panel");
            Assert.True(Shown(page == "Skills" ? "Skill" : page));
            Assert.False(Shown("Store"));
            Assert.Equal("BackToStore", PanelManager.me.backMessage.functionName);

            Run("send Back OnClick");
            Assert.True(Shown("Store"));
            Assert.False(Shown(page == "Skills" ? "Skill" : page));
            Assert.Equal("BackToMain", PanelManager.me.backMessage.functionName);
        }
        // From Store itself, Back runs BackToMain and needs the half second for the book to slide.
        Run("send Back OnClick", "wait 0.5");
        Assert.True(Shown("Main"));
        Assert.False(Shown("Store"));
    }

    [Fact]
    public void CharactersAreBrowsedBoughtAndChosen() {
        // With 600 crystals the first character isn't owned yet: Buy shows in place of Run, and
        // its icon is grey with its collider off.
        Run("prefs CryStal 600", "send Manager ClickStore", "send Manager ShowCharacterPanel");
        Assert.Equal("$:600", Text("CharMoney"));
        Assert.Equal("Runner", Text("CharName"));
        Assert.True(Shown("Buy"));
        Assert.False(Shown("Run"));
        Assert.True(Shown("Char0"));
        Assert.Equal("char0grey", Sprite("Icon0"));
        Assert.False(Find("Icon0").GetComponent<Collider>().enabled);

        // Buying unlocks 10001 and swaps Buy for Run.
        Run("send Character OnBuy");
        Assert.Equal(1, CharacterItem.GetUnlockedById("10001"));
        Assert.True(Shown("Run"));
        Assert.False(Shown("Buy"));

        Run("send Character Right");
        Assert.Equal("Knight", Text("CharName"));
        Assert.Equal("$:500", Text("CharPrice"));
        Assert.True(Shown("Char1"));
        Assert.False(Shown("Char0"));
        // The second character costs 500, and 600 − 500 leaves the asserted 100, so the first buy
        // took nothing from the balance. Buying also switches the shown model.
        Run("send Character OnBuy");
        Assert.Equal(100, Crystals);
        Assert.True(Shown("Model1"));
        Assert.False(Shown("Model0"));

        // With 100 left, the third character stays locked and the without-buy warning opens.
        Run("send Character Right", "send Character OnBuy");
        Assert.Equal(0, CharacterItem.GetUnlockedById("10003"));
        Assert.True(Shown("MoneyWarnWithoutBuy"));

        // Reopening the panel rebuilds the icons: owned ones get their colored sprite and a live
        // collider, and locked ones stay grey and refuse clicks. Clicking an owned icon selects
        // its model and moves Chooser onto it.
        Run("send Back OnClick", "send Manager ShowCharacterPanel");
        Assert.Equal("char1", Sprite("Icon1"));
        Assert.True(Find("Icon1").GetComponent<Collider>().enabled);
        Assert.Equal("char2grey", Sprite("Icon2"));
        Assert.Contains("Icon2 takes no clicks", Output("send Icon2 OnClick"));
        Run("send Icon0 OnClick");
        Assert.True(Shown("Model0"));
        Assert.False(Shown("Model1"));
        Near(Find("Icon0").transform.position, Find("Chooser").transform.position);
    }

    [Fact]
    public void ConsumablesAreBoughtInQuantity() {
        // 20006 costs 100 of the 250 crystals; one buy of 20007 adds two items and takes the other
        // 150, leaving 0.
        Run("prefs CryStal 250", "send Manager ClickStore", "send Manager ShowSkillsPanel");
        Assert.Equal("100", Text("Price20006"));
        Assert.Equal("0", Text("Amount20006"));
        Run("send Item20006 OnBuy", "send Item20007 OnBuy");
        Assert.Equal(1, ConsumerItem.GetAmountById("20006"));
        Assert.Equal(2, ConsumerItem.GetAmountById("20007"));
        Assert.Equal("2", Text("Amount20007"));
        Assert.Equal(0, Crystals);

        // With no crystals left, 20008 is refused and the warning opens.
        Run("send Item20008 OnBuy");
        Assert.True(Shown("MoneyWarnWithoutBuy"));
        Assert.Equal(0, ConsumerItem.GetAmountById("20008"));

        // Choose then shows the new counts, 1 and 2.
        Run("send Back OnClick", "send Manager BackToMain", "wait 0.5", "send Manager ClickStart");
        Assert.Equal("1", Text("Revive"));
        Assert.Equal("2", Text("ColorCrystal"));
    }

    [Fact]
    public void UpgradesRaiseTheirLevel() {
        // Level 1 of 50001 costs 200 and moves the slider from 0 to 0.2, and level 2 costs 400.
        // 1000 − 200 − 400 leaves 400, and a third buy is refused at level 2 with the warning.
        Run("prefs CryStal 1000", "send Manager ClickStore", "send Manager ShowUpgradesPanel");
        Assert.Equal("200", Text("UpgradePrice1"));
        Assert.Equal(0f, Find("Level1").GetComponent<UISlider>().sliderValue);

        // A buy plays the UI_buy sound.
        Assert.Contains("sound: UI_buy", Output("send Upgrade1 OnBuy"));
        Assert.Equal(1, new UpgradeItem { id = "50001" }.Level);
        Assert.Equal(0.2f, Find("Level1").GetComponent<UISlider>().sliderValue);
        Assert.Equal("400", Text("UpgradePrice1"));
        Assert.Equal(800, Crystals);

        Run("send Upgrade1 OnBuy", "send Upgrade1 OnBuy");
        Assert.Equal(2, new UpgradeItem { id = "50001" }.Level);
        Assert.Equal(400, Crystals);
        Assert.True(Shown("MoneyWarnWithoutBuy"));
    }

    [Fact]
    public void ChestOpensWithAKeyOrCrystalsAndGivesAPrize() {
        // With 100 crystals and no key, the chest asks for crystals, and exactly one of the three
        // prizes is on show.
        Run("prefs CryStal 100", "send Manager ShowChestPanel", "wait 0.1");
        Assert.False(Shown("Main"));
        Assert.True(Shown("CrystalCost"));
        Assert.False(Shown("Key"));
        Assert.Single(new[] { "PrizeCharacter", "PrizeRevive", "PrizeTreasure" }, Shown);

        // Opening takes all 100 crystals, plays the box sound, hides the button and shows the
        // glow.
        Assert.Contains("sound: UI_box_open", Output("send OpenButton OnClick", "wait 0.6"));
        Assert.Equal(0, Crystals);
        Assert.False(Shown("OpenButton"));
        Assert.True(Shown("Glow"));
        // The drawn prize is at scale 3 after a second and settles to 1 half a second later, when
        // the button returns.
        Run("wait 1");
        GameObject prize = new[] { "PrizeCharacter", "PrizeRevive", "PrizeTreasure" }.Select(Find).Single(p => p != null);
        Assert.Equal(3f, prize.transform.localScale.x, 0.01f);
        Run("wait 0.5");
        Assert.Equal(1f, prize.transform.localScale.x, 0.01f);
        Assert.True(Shown("OpenButton"));
        // Exactly one prize is granted: 10002 unlocked, 40001 unlocked, or two of 20006, which
        // dividing by 2 turns into 1.
        Assert.Equal(1, CharacterItem.GetUnlockedById("10002") + CharacterItem.GetUnlockedById("40001") + ConsumerItem.GetAmountById("20006") / 2);

        // A key held in 20009 shows once the panel refreshes and is spent in place of crystals.
        Run("prefs 20009 1", "wait 0.2");
        Assert.True(Shown("Key"));
        Assert.Equal("1", Text("KeyCount"));
        Run("send OpenButton OnClick");
        Assert.Equal(0, ConsumerItem.GetAmountById("20009"));
        Assert.False(Shown("OpenButton"));

        // With no key and no crystals, the next open is refused with the warning and the button
        // stays.
        Run("wait 2.1", "send OpenButton OnClick");
        Assert.True(Shown("MoneyWarnWithoutBuy"));
        Assert.True(Shown("OpenButton"));
        Run("send Manager CloseChestPanel");
        Assert.True(Shown("Main"));
        Assert.False(Shown("Chest"));
    }

    [Fact]
    public void TreasuresShowUnlockedFirst() {
        // Only 40003 is unlocked, and it comes first among the 30 slots; the next slot shows the
        // locked image.
        Run("prefs 40003 1", "send Manager ClickTreasure");
        Assert.False(Shown("Main"));
        TreasureGrid grid = Find("Treasure").GetComponent<TreasureGrid>();
        Assert.Equal(30, grid.treasures.Count);
        Assert.Equal("treasures03", grid.treasureImages[0].spriteName);
        Assert.Equal("treasures_no", grid.treasureImages[1].spriteName);

        // Clearing the list and one cached sprite checks that UpdateData rebuilds all 30 entries,
        // the last with id 40030 and a matching image, and finds the sprite again under
        // item30/treasure.
        grid.treasureImages[29] = null;
        grid.treasures.Clear();
        Run("send Treasure UpdateData");
        Assert.Equal("40030", grid.treasures[29].id);
        Assert.Equal("treasures30", grid.treasures[29].imageName);
        Assert.Same(Find("Treasure").transform.FindChild("item30").FindChild("treasure").GetComponent<UISprite>(), grid.treasureImages[29]);

        // SetContent fills the detail icon and text, and the amount label reads 0.
        Find("Detail").GetComponent<TreasureItemContent>().SetContent(new TreasureItem { imageName = "treasures05", description = "Gold cup" });
        Assert.Equal("treasures05", Sprite("DetailIcon"));
        Assert.Equal("Gold cup", Text("DetailText"));
        Assert.Equal("0", Text("DetailAmount"));
        Run("send Manager treasureToback");
        Assert.True(Shown("Main"));
        Assert.False(Shown("Treasure"));
    }

    [Fact]
    public void MissionsMarkOnlyCompletedOnes() {
        // With only 30002 saved, only the second mission's mark shows.
        Run("prefs 30002 1", "send Manager ClickMission");
        Assert.True(Shown("Done2"));
        Assert.False(Shown("Done1"));
        Assert.False(Shown("Done3"));
    }

    [Fact]
    public void SettingsOpenTheHomePage() {
        Run("send Manager ClickSetting");
        // OpenURL only prints the address it would open.
        Assert.Contains("open url: http://home.example", Output("send Setting OpenHomeWeb"));
    }

    [Fact]
    public void MoneyWarningLeadsToChooseOrBuyCoin() {
        // Close on the money warning returns to Choose, and GetCrystal on the without-buy warning
        // leads to BuyCoin with Back pointed at the store.
        Run("send Manager ShowMoneyWarnPanel");
        Assert.True(Shown("MoneyWarn"));
        Run("send MoneyWarn Close");
        Assert.False(Shown("MoneyWarn"));
        Assert.True(Shown("Choose"));

        Run("send Manager ShowMoneyWarnPanelWithoutBuy", "send MoneyWarnWithoutBuy GetCrystal");
        Assert.False(Shown("MoneyWarnWithoutBuy"));
        Assert.True(Shown("BuyCoin"));
        Assert.Equal("BackToStore", PanelManager.me.backMessage.functionName);
    }

    [Fact]
    public void HelpShowsAndHides() {
        // Help hides Choose and shows the sheet; a click hides the sheet, and HideHelp brings
        // Choose back.
        Run("send Manager ClickStart", "send Manager ShowHelp");
        Assert.True(Shown("Sheet"));
        Assert.False(Shown("Choose"));
        Run("send Sheet OnClick");
        Assert.False(Shown("Sheet"));
        Run("send Manager HideHelp");
        Assert.True(Shown("Choose"));
        Assert.False(Shown("Help"));
    }

    [Fact]
    public void ExitDialogsQuitReturnOrEndTheRun() {
        // clickNo returns to Main, and confirming the in-run exit ends the run, idle at Main.
        Run("send Manager ShowGameExit");
        Assert.True(Shown("GameExit"));
        Assert.False(Shown("Main"));
        Run("send GameExit clickNo");
        Assert.True(Shown("Main"));
        Assert.False(Shown("GameExit"));

        StartRun();
        Run("send Manager ShowConfirmExit");
        Assert.True(Shown("ConfirmExit"));
        Run("send ConfirmExit Confirm");
        Assert.True(Shown("Main"));
        Assert.False(Shown("ConfirmExit"));
        Assert.Equal(PlayerState.idle, Player.self.m_playerState);

        Run("send Manager ShowGameExit");
        // Cancel shows an ad and sets Application.quitRequested, which Engine.Reset clears for the
        // next test.
        Assert.Contains("ad: showInterstitialAd gameexit", Output("send GameExit Cancel"));
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void GameCenterSignsInAndOpensItsScreens() {
        // The constructor's frame would already have delivered the sign-in answer, which
        // LocalUser.Authenticate queues on Engine.nextFrame. Rebuilding without a Step shows the
        // buttons hidden until a frame passes.
        Engine.Reset();
        Scene.Build();
        Assert.False(Shown("Achievement"));
        Run("wait 0.04");
        Assert.True(Shown("Achievement"));
        Assert.True(Shown("Leaderboard"));
        Assert.Contains("Game Center: leaderboard", Output("send Manager ShowLeaderboard"));
        Assert.Contains("Game Center: achievements", Output("send Manager ShowAchievement"));
        Assert.Contains("ad: linkTo gamescore", Output("send Manager Rate"));
        Assert.Contains("ad: linkTo moregame", Output("send Manager MoreGame"));
    }

    [Fact]
    public void BetaPanelStartsARunAndChangesGameTime() {
        // Main takes direct start and speed clicks: the time scale goes 1 to 2, then halves twice
        // to 0.5.
        Run("send Main ClickStart");
        Assert.Equal(PlayerState.normal, Player.self.m_playerState);
        Run("send Main ClickFast");
        Assert.Equal(2f, Time.timeScale);
        Run("send Main ClickSlow", "send Main ClickSlow");
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void CrystalLabelShowsTheBalance() {
        // The Crystal label picks up a seeded balance within a fifth of a second.
        Run("prefs CryStal 42", "wait 0.2");
        Assert.Equal("42", Text("Crystal"));
    }

    [Fact]
    public void PlayerRunsSwipesAndRestarts() {
        StartRun();
        Run("wait 1");
        // A second at 10 units a second: distance and score reach 10, and the player moves from z
        // 20 to 30.
        Assert.Equal(10f, Figures.CurDistance, 0.1f);
        Assert.Equal(10f, Figures.CurScore, 0.1f);
        Near(new Vector3(10f, 0f, 30f), Player.self.transform.position);
        // The camera trails the player: smoothfollow aims 10 units behind, and its Lerp closes
        // only part of the gap each frame.
        Assert.InRange(Find("Camera").transform.position.z, 11f, 20f);

        // A jump ends within 0.7 s, and a down swipe starts the slide timer.
        Run("swipe up");
        Assert.True(Player.self.doingJump);
        Run("wait 0.7");
        Assert.False(Player.self.doingJump);
        Run("swipe down");
        Assert.True(Player.self.downLastTime > 0f);
        // A right turn and a second of running end at (20, 0, 37). From facing +x, two left turns
        // leave the player facing −x.
        Run("swipe right", "wait 1");
        Near(new Vector3(20f, 0f, 37f), Player.self.transform.position);
        Run("swipe left", "swipe left");
        Near(new Vector3(-1f, 0f, 0f), Player.self.transform.forward);

        // Hurt takes one armor point in place of ending the run.
        Figures.Armor = 2;
        Player.self.OnHurt();
        Assert.Equal(1, Figures.Armor);
        Player.self.SetModel(2);
        Assert.True(Shown("Model2"));
        Assert.False(Shown("Model0"));

        // Ending the run pays coins × multiplier, 4 × 2 = 8 crystals. It also records the bests
        // (distance 27, 4 coins) and puts the player back at (10, 0, 20) facing +z.
        Figures.CurCoin = 4;
        Figures.Multiplier = 2;
        Run("send Manager ShowConfirmExit", "send ConfirmExit Confirm");
        Assert.Equal(8, Crystals);
        Assert.Equal(27, PersistValues.self.MaxDistance);
        Assert.Equal(4, PersistValues.self.MaxCoin);
        Assert.Equal(PlayerState.idle, Player.self.m_playerState);
        Assert.Equal(0f, Figures.CurDistance);
        Near(new Vector3(10f, 0f, 20f), Player.self.transform.position);
        Near(Vector3.forward, Player.self.transform.forward);
    }

    [Fact]
    public void TrapsKillHurtOrLetPass() {
        // Columns: plain, dead, invincible, jumping, sliding, armored. D dead, H hurt, P passed.
        string[] table = {
            "Trap01Trigger DPPPDD", "Trap02Trigger DPPDPH", "Trap03Trigger DPPDDH", "Trap04Trigger DPPDDH",
            "Trap05Trigger DPPDDD", "Trap06Trigger DPPDDD", "Trap07Trigger DPPDDH", "Trap08Trigger DPPPDD",
            "Trap09Trigger DPPDPD", "Trap10Trigger DPPPDH", "Trap11Trigger DPPDDD", "Trap12Trigger DPPDDH",
            "Ground DPPPDD",
        };
        // Each placer lays out its traps first, so the trigger objects exist to be found.
        for (int i = 1; i <= 12; i++) {
            Run(string.Format("send Trap{0:D2}Util Init trap{0:D2}", i));
        }
        // Trap01 and Trap08 start low; the end of the test raises them.
        Find("Trap01Trigger").GetComponent<Trap01Trigger>().SetHigh(false);
        Find("Trap08Trigger").GetComponent<Trap08Trigger>().SetHigh(false);
        // Each row is rebuilt from six hits and compared whole, so a mismatch names the trap and
        // shows the differing column.
        foreach (string row in table) {
            string name = row.Split(' ')[0];
            GameObject trap = Find(name);
            string outcomes = "";
            for (int column = 0; column < 6; column++) {
                outcomes += Hit(trap, column);
            }
            Assert.Equal(row, name + " " + outcomes);
        }
        // Raised, Trap01 and Trap08 flip: a jump now dies and a slide passes.
        foreach (string name in new[] { "Trap01Trigger", "Trap08Trigger" }) {
            Find(name).SendMessage("SetHigh", true);
            Assert.Equal("DP", Hit(Find(name), 3) + Hit(Find(name), 4));
        }
    }

    /// <summary>
    /// Returns to the menu so the last hit's Fail is gone, then sets one condition for the column
    /// and fires the trigger. The result is D when Fail shows, H when armor fell below its starting
    /// 1, and P otherwise.
    /// </summary>
    static string Hit(GameObject trap, int column) {
        Run("send Manager Menu");
        Player.self.m_playerState = column == 1 ? PlayerState.dead : PlayerState.normal;
        Player.self.invincibleLastTime = column == 2 ? 1f : 0f;
        Player.self.doingJump = column == 3;
        Player.self.downLastTime = column == 4 ? 1f : 0f;
        Figures.Armor = column == 5 ? 1 : 0;
        trap.SendMessage("OnTriggerEnter");
        // Trap12 acts after a delay: Fail must not show at once, only after 0.35 s.
        if (trap.name == "Trap12Trigger") {
            Assert.False(Shown("Fail"));
            Run("wait 0.35");
        }
        return Shown("Fail") ? "D" : Figures.Armor < (column == 5 ? 1 : 0) ? "H" : "P";
    }

    [Fact]
    public void MovingPartsMoveOnTheirOwn() {
        // Both triggers must find a receiver, since SendMessage prints "has no receiver"
        // otherwise.
        Assert.False(Shown("Trap1"));
        Assert.False(Shown("Trps2Traps"));
        Assert.DoesNotContain("no receiver", Output("send Activer OnTriggerEnter", "send Plate OnTriggerEnter", "wait 0.1"));
        // The plate rises in y only: between 0.1 and 0.29 after 0.1 s, stopping at 0.3.
        Assert.Equal(0f, Find("Plate").transform.localPosition.z);
        Assert.InRange(Find("Plate").transform.localPosition.y, 0.1f, 0.29f);
        Run("wait 0.2");
        Near(new Vector3(0f, 0.3f, 0f), Find("Plate").transform.localPosition);
        Near(new Vector3(0f, Mathf.Sin(60f * Mathf.Deg2Rad), -0.5f), Find("Stub").transform.localRotation * Vector3.up);

        Run("wait 1");
        // Each part's pose is expected to follow the game clock, so t read after the wait gives it
        // exactly. That means a ±20-degree swing, a 10-radian-a-second spin, sine slides, and a
        // stone going back and forth between LeftStart and LeftEnd.
        float t = Time.time;
        Near(Quaternion.Euler(0f, 0f, 20f * Mathf.Sin(t)) * Vector3.up, Find("RoundStone").transform.localRotation * Vector3.up);
        Near(Quaternion.Euler(10f * t * Mathf.Rad2Deg, 0f, 0f) * Vector3.up, Find("Saw").transform.localRotation * Vector3.up);
        Assert.Equal(Mathf.Sin(t) * 50f, Find("SpineDoor").transform.localPosition.x, 0.01f);
        Assert.Equal(Mathf.Sin(t * 2f) * 6f - 6f, Find("SpineTrap").transform.localPosition.y, 0.01f);
        Assert.Equal(Mathf.Abs(Mathf.Sin(t) * 35f), Find("StoneDoor").transform.position.x, 0.01f);
        Near(Vector3.Lerp(Find("LeftStart").transform.position, Find("LeftEnd").transform.position, Mathf.PingPong(t * 2f, 1f)),
            Find("LeftStone").transform.position);
    }

    [Fact]
    public void FrameRateDisplaysShowThirtyFramesASecond() {
        // A second of play reads 30 fps, and GUI.labels, cleared in each Step, must hold exactly
        // one label.
        Run("wait 1");
        Assert.Equal("30 fps", FPSCounter.fps);
        Assert.Equal("30.00", Assert.Single(GUI.labels));
        // Half a second with the clock stopped must not leave the label at NaN once time runs
        // again.
        Time.timeScale = 0f;
        Run("wait 0.5");
        Time.timeScale = 1f;
        Run("wait 0.5");
        Assert.NotEqual("NaN", Assert.Single(GUI.labels));
    }

    [Fact]
    public void PlacersTakeTrapsFromThePoolAndGiveThemBack() {
        // The 13 placers take 23 traps from the pool, the sum of counts.
        int free = ObjectPool.self.objects.Count;
        int[] counts = { 1, 3, 1, 3, 3, 1, 3, 1, 1, 1, 3, 1, 1 };
        for (int i = 1; i <= 13; i++) {
            Run(string.Format("send Trap{0:D2}Util Init trap{0:D2}", i));
            Transform[] placed = Placed(i);
            Assert.Equal(counts[i - 1], placed.Length);
            Transform util = Find(string.Format("Trap{0:D2}Util", i)).transform;
            // Each placed trap stands on one of its placer's child spots, trap 11 shifted 2
            // sideways; trap 3 is skipped because it moves.
            for (int n = 0; i != 3 && n < placed.Length; n++) {
                Assert.Contains(Enumerable.Range(0, util.GetChildCount()).Select(util.GetChild), spot =>
                    spot.position.z == placed[n].position.z && Mathf.Abs(spot.position.x - placed[n].position.x) == (i == 11 ? 2f : 0f));
            }
        }
        Assert.Equal(free - 23, ObjectPool.self.objects.Count);

        // Trap 9 is placed at double width and trap 10 at triple height.
        Assert.Equal(2f, Placed(9)[0].localScale.x);
        Assert.Equal(3f, Placed(10)[0].localScale.y);
        // Spots stand at x -3, 0 and 3, so shifts s, -s, s add up to s.
        float shift = Placed(11).Sum(t => t.position.x);
        Assert.Equal(2f, Mathf.Abs(shift));
        Assert.Contains(Placed(11), t => t.position.x == -shift);

        Vector3 start = Placed(3)[0].position;
        Run("wait 1");
        Assert.NotEqual(start.x, Placed(3)[0].position.x);
        // Trap 3 follows the Path spline back and forth at PingPong(time × 0.2, 1).
        Near(Find("Path").GetComponent<SplineController>().getPoint(Mathf.PingPong(Time.time * 0.2f, 1f)), Placed(3)[0].position);

        // Recycling removes each placer's traps from the scene and returns all 23 to the pool.
        for (int i = 1; i <= 13; i++) {
            Run(string.Format("send Trap{0:D2}Util Recycle", i));
            Assert.Empty(Placed(i));
        }
        Assert.Equal(free, ObjectPool.self.objects.Count);
    }

    /// <summary>
    /// Engine.Active counts only active objects, so a trap made inactive on recycling drops out.
    /// </summary>
    static Transform[] Placed(int number) {
        return Engine.Active<Transform>().Where(t => t.gameObject.tag == string.Format("trap{0:D2}", number)).ToArray();
    }
}

/*
 * Exercises game rules through a scripted host: each test passes command strings to Run ("prefs"
 * writes a stored value, "send" calls a method on a named object, "wait" lets time pass) and then
 * checks the scene through Find, Shown, Text and similar lookups. Several checks read shared
 * singletons and statics such as PersistValues.self, Player.self and Figures. This means values
 * must be set before the panel or run that reads them is opened.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests : GameTest {
    [Fact]
    public void ChestDrawFollowsTheWeightsAndSortOrdersByName() {
        Run("prefs CryStal 200", "send Manager ShowChestPanel");
        ChestPanel chest = Find("Chest").GetComponent<ChestPanel>();
        // Each row zeroes two of the three weights, so every draw can land on only one prize. The
        // first row forces the third content and the second row forces the first.
        int[][] weights = { new[] { 0, 0, 5 }, new[] { 5, 0, 0 } };
        foreach (int[] draw in weights) {
            for (int i = 0; i < 3; i++) {
                chest.contents[i].probability = draw[i];
            }
            // The wait after each click lets one opening finish before the next row of weights is
            // written.
            Run("send OpenButton OnClick", "wait 2.1");
        }
        Assert.Equal(1, CharacterItem.GetUnlockedById("40001"));
        Assert.Equal(1, CharacterItem.GetUnlockedById("10002"));
        Assert.Equal(0, ConsumerItem.GetAmountById("20006"));
        Run("send Manager CloseChestPanel", "send Manager ClickStore", "send Manager ShowCharacterPanel");
        Assert.Equal("char1", Sprite("Icon1"));

        // Reversing the list first means the asserted order can only come from sort, not from the
        // order the objects started in.
        chest.objs.Reverse();
        Run("send Manager ShowChestPanel", "send Chest sort");
        Assert.Equal(new[] { "PrizeCharacter", "PrizeRevive", "PrizeTreasure" }, chest.objs.Select(o => o.name));
    }

    [Fact]
    public void CharacterBrowserWrapsAround() {
        Run("send Manager ClickStore", "send Manager ShowCharacterPanel", "send Character Left");
        Assert.Equal("Ninja", Text("CharName"));
        Run("send Character Right");
        Assert.Equal("Runner", Text("CharName"));
    }

    [Fact]
    public void PurchasesWithoutCrystalsChangeNothing() {
        // 99 crystals is too few for each purchase tried below, and the final balance check shows
        // none of them was charged.
        Run("prefs CryStal 99", "send Manager ClickStore", "send Manager ShowSkillsPanel", "send Item20006 OnBuy");
        Assert.Equal(0, ConsumerItem.GetAmountById("20006"));
        Run("send Back OnClick", "send Manager ShowUpgradesPanel", "send Upgrade1 OnBuy");
        Assert.Equal(0, new UpgradeItem { id = "50001" }.Level);
        Run("send Back OnClick", "send Manager ShowCharacterPanel", "send Character Right", "send Character OnBuy");
        Assert.Equal(0, CharacterItem.GetUnlockedById("10002"));
        Run("send Manager ShowChestPanel", "send OpenButton OnClick");
        Assert.True(Shown("OpenButton"));
        Assert.True(Shown("MoneyWarnWithoutBuy"));
        Assert.Equal(99, Crystals);
    }

    [Fact]
    public void LastUpgradeLevelHidesBuyAndPrice() {
        // With the upgrade stored at level 4, the shown price is 3200, and buying it leaves 5000 -
        // 3200 = 1800.
        Run("prefs CryStal 5000", "prefs 50001 4", "send Manager ClickStore", "send Manager ShowUpgradesPanel");
        Assert.Equal("3200", Text("UpgradePrice1"));
        Run("send Upgrade1 OnBuy");
        Assert.Equal(1800, Crystals);
        Assert.False(Shown("UpgradeBuy1"));
        Assert.False(Shown("UpgradePrice1"));
        Assert.Equal(1f, Find("Level1").GetComponent<UISlider>().sliderValue);
        // Reopening the panel checks that the hidden buy button is derived from the saved level,
        // not only hidden by the purchase.
        Run("send Back OnClick", "send Manager ShowUpgradesPanel");
        Assert.False(Shown("UpgradeBuy1"));
        Assert.True(Shown("UpgradeBuy2"));
    }

    [Fact]
    public void ShowPauseOnlyWhileRunning() {
        // Pause is ignored before any run starts and again after the ground trigger ends the run.
        // It only opens during a fresh run, where it also freezes time.
        Run("send Manager ShowPause");
        Assert.False(Shown("Pause"));
        StartRun();
        Run("send Ground OnTriggerEnter", "send Manager ShowPause");
        Assert.False(Shown("Pause"));
        Run("send Manager Menu");
        StartRun();
        Run("send Manager ShowPause");
        Assert.True(Shown("Pause"));
        Assert.False(Shown("Play"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void LeaderboardNeedsSignIn() {
        // The scene is rebuilt with the social service refusing sign-in, so both buttons stay
        // hidden and both commands print nothing.
        Engine.Reset();
        Social.refuse = true;
        Scene.Build();
        Run("wait 0.1");
        Assert.False(Shown("Achievement"));
        Assert.False(Shown("Leaderboard"));
        Assert.Equal("", Output("send Manager ShowLeaderboard", "send Manager ShowAchievement"));
    }

    [Fact]
    public void RestartKeepsBetterBests() {
        // The stored bests of 1000 exceed this short run, so they must survive. The 3 collected
        // coins become the coin best and are added to the crystals.
        Run("prefs MaxScore 1000", "prefs MaxDistance 1000");
        StartRun();
        Run("wait 1");
        Figures.CurCoin = 3;
        Run("send Ground OnTriggerEnter", "send Manager Menu");
        Assert.Equal(1000, PersistValues.self.MaxScore);
        Assert.Equal(1000, PersistValues.self.MaxDistance);
        Assert.Equal(3, PersistValues.self.MaxCoin);
        Assert.Equal(3, Crystals);
        Near(new Vector3(10f, 0f, 20f), Find("SavePoint").transform.position);
    }

    [Fact]
    public void LowAndHighTrapsAreRaisedHalfTheTimeAndComeBackLow() {
        // Traps 01 and 08 are each built 20 times. Across those builds, the heights seen must be
        // exactly 0 and 5.
        foreach (int number in new[] { 1, 8 }) {
            HashSet<float> heights = new HashSet<float>();
            for (int i = 0; i < 20; i++) {
                Run(string.Format("send Trap{0:D2}Util Init trap{0:D2}", number));
                GameObject trap = Find(string.Format("trap{0:D2}", number));
                heights.Add(trap.transform.position.y);
                // The player is reset before every hit so the check compares only this trap. A
                // trap at height 5 must leave the state normal, and a low one must change it.
                Player.self.m_playerState = PlayerState.normal;
                Player.self.downLastTime = 1f;
                trap.transform.GetChild(0).gameObject.SendMessage("OnTriggerEnter");
                Assert.Equal(trap.transform.position.y == 5f, Player.self.m_playerState == PlayerState.normal);
                // Returning to the menu and recycling clears the trap before the next build.
                Run("send Manager Menu", string.Format("send Trap{0:D2}Util Recycle", number));
            }
            Assert.Equal(new HashSet<float> { 0f, 5f }, heights);
        }
    }

    [Fact]
    public void SplineEndModesChooseTheEnds() {
        GameObject path = Find("Path");
        SplineController spline = path.GetComponent<SplineController>();
        // The first four children are the nodes. In the default mode they form three segments, so
        // node 1 falls at t = 1/3.
        Vector3[] nodes = Enumerable.Range(0, 4).Select(i => path.transform.GetChild(i).position).ToArray();
        spline.Setup();
        Near(nodes[0], spline.getPoint(0f));
        Near(nodes[1], spline.getPoint(1f / 3f));
        Near(nodes[3], spline.getPoint(1f));
        // Closing the loop adds a fourth segment, which puts node 3 at 0.75 and returns to node 0
        // at 1.
        spline.eEndPointsMode = eEndPointsMode.AUTOCLOSED;
        spline.Setup();
        Near(nodes[3], spline.getPoint(0.75f));
        Near(nodes[0], spline.getPoint(1f));
        // In explicit mode the outer nodes only shape the curve, so it runs from node 1 to node 2.
        spline.eEndPointsMode = eEndPointsMode.EXPLICIT;
        spline.Setup();
        Near(nodes[1], spline.getPoint(0f));
        Near(nodes[2], spline.getPoint(1f));
    }

    [Fact]
    public void HostReportsAnObjectItCannotReach() {
        // The host reports the missing object as text instead of failing, and the revive flag
        // stays unset.
        Assert.Equal("no active object: Choose\n", Output("send Choose OnSelectRevive true"));
        Assert.False(Figures.Revivable);
        Assert.Equal("unknown command: jump\n", Output("jump"));
    }
}

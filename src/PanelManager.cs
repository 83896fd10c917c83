/*
 * Central screen controller. A single instance stored in me switches which UI panels are active in
 * response to button messages, pausing and resuming play, and routing among the store sub-panels.
 * Most handlers deactivate one panel and activate the next; mission, store and settings pages open
 * beside the main panel and ask the book panel to slide. Awake starts social sign-in, and
 * leaderboards and achievements open only after it succeeds. Starting a run consumes one of each
 * consumable chosen on the selection panel.
 */
using UnityEngine;

public class PanelManager : MonoBehaviour {
    public delegate void GameCenterHandler();

    /// <summary>
    /// Raised from Authenticate when sign-in succeeds and at least one handler is attached.
    /// </summary>
    public static event GameCenterHandler gameCenterAuthenticate;

    /// <summary>
    /// Set in Awake; other components reach this controller through it, so they must not use it
    /// before this Awake has run.
    /// </summary>
    public static PanelManager me;

    public GameObject CountDown;

    public GameObject panel;//bookpanel
    public GameObject savepanel;
    public GameObject mainPanel;
    public GameObject treasurePanel;
    public GameObject scorePanel;
    public GameObject storePanel;
    public GameObject settingPanel;
    public GameObject playPanel;
    public GameObject failPanel;
    public GameObject pausePanel;

    public GameObject characterPanel;
    public GameObject skillPanel;
    public GameObject upgradesPanel;
    public GameObject buyCoinPanel;
    public GameObject missionPanel;
    public GameObject moneyWarnPanel;
    public GameObject moneyWarnWithoutBuyPanel;
    public GameObject choosePanel;
    public GameObject chestPanel;
    public GameObject helpPanel;
    public GameObject confirmExitPanel;

    public GameObject gameExitPanel;

    /// <summary>
    /// Back button whose target method is swapped: toMainName at store level, toStoreName inside a
    /// store sub-panel.
    /// </summary>
    public UIButtonMessage backMessage;
    public string toMainName;
    public string toStoreName;

    /// <summary>
    /// Set by the sign-in callback; stays false until it reports success.
    /// </summary>
    [HideInInspector]
    public bool isAuthenticate = false;

    void Awake() {
        me = this;

        // The sign-in result arrives through Authenticate.
        Social.localUser.Authenticate(Authenticate);

        mainPanel.SetActiveRecursively(true);
    }

    void Pause() {
        playPanel.SetActiveRecursively(false);
        // Stops game time; a countdown's Resume later sets timeScale back to 1.
        Time.timeScale = 0f;
        pausePanel.SetActiveRecursively(true);
        Adunion4Unity.Instance.showInterstitialAd("gamepause");
    }

    void PauseRestart() {
        Player.self.Restart();

        pausePanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }

    public void Rate() {
        Adunion4Unity.Instance.linkTo("gamescore");
    }
    void MoreGame()
    {
        Adunion4Unity.Instance.linkTo("moregame");

    }

    public void ShowGameExit() {
        mainPanel.SetActiveRecursively(false);
        gameExitPanel.SetActiveRecursively(true);
    }

    void Authenticate(bool result)
    {
        this.isAuthenticate = result;

        // The null check is needed because raising an event with no subscribers throws.
        if (isAuthenticate && gameCenterAuthenticate != null)
        {
            gameCenterAuthenticate();
        }

    }


    /// <summary>
    /// Returns early until sign-in has succeeded, so the social UI is never opened unauthenticated.
    /// </summary>
    void ShowLeaderboard()
    {
        if (!isAuthenticate)
        {
            return;
        }
        Social.ShowLeaderboardUI();
    }

    void ShowAchievement()
    {
        if (!isAuthenticate)
        {
            return;
        }
        Social.ShowAchievementsUI();
    }


    public void ReportHighScore(int score)
    {
    }
    public void ReportRichList(int money)
    {
    }

    public void AchievementUnlock(string achievementId)
    {
    }

    void ClickPlay() {
        smoothfollow.self.StartRun();
        choosePanel.SetActiveRecursively(false);
        playPanel.SetActiveRecursively(true);

        // One of each selected consumable is taken here, once per run; ChoosePanel only lets items
        // with a positive count be selected.
        if (Player.self.attribute.Revivable) {
            ConsumerItem.AddAmountById("20006", -1);
        }

        if (Player.self.attribute.ColorCrystal) {
            ConsumerItem.AddAmountById("20007", -1);
        }

        // Only a multiplier of exactly 2 counts as the double crystal item.
        if (Player.self.attribute.Multiplier == 2) {
            ConsumerItem.AddAmountById("20008", -1);
        }
    }

    void ClickStart() {
        mainPanel.SetActiveRecursively(false);
        choosePanel.SetActiveRecursively(true);
    }

    void ChooseBack() {
        choosePanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }


    void ClickTreasure() {
        mainPanel.SetActiveRecursively(false);
        treasurePanel.SetActiveRecursively(true);
    }

    void ClickMission() {
        missionPanel.SetActiveRecursively(true);
        // SendMessage finds MoveLeft by name on the book panel's components, so renaming that
        // method breaks this call without a compile error.
        panel.SendMessage("MoveLeft");
    }

    void ClickScore() {
        
        mainPanel.SetActiveRecursively(false);
        scorePanel.SetActiveRecursively(true);
    }

    void ClickStore() {
        storePanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickSetting() {
        settingPanel.SetActiveRecursively(true);
        panel.SendMessage("MoveLeft");
    }

    void ClickBack() {
        mainPanel.SetActiveRecursively(true);
    }
    void rankback()
    {
        mainPanel.SetActiveRecursively(true);
        scorePanel.SetActiveRecursively(false);
    }


    void BackToMain() {
        mainPanel.SetActiveRecursively(true);
        // MoveRight hides the right panels and the back panel once the slide ends.
        panel.SendMessage("MoveRight");
    }

    public void BackToStore() {
        // Back from the store now leads to the main menu, so the back button target switches to
        // toMainName; all four sub-panels are closed before the store is shown.
        backMessage.functionName = toMainName;

        characterPanel.SetActiveRecursively(false);
        skillPanel.SetActiveRecursively(false);
        upgradesPanel.SetActiveRecursively(false);
        buyCoinPanel.SetActiveRecursively(false);

        storePanel.SetActiveRecursively(true);
    }

    void ShowCharacterPanel() {
        // Inside a sub-panel the back button must lead to the store, so its target switches to
        // toStoreName.
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        characterPanel.SetActiveRecursively(true);
    }

    void ShowSkillsPanel() {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        skillPanel.SetActiveRecursively(true);
    }

    void ShowUpgradesPanel() {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);
        upgradesPanel.SetActiveRecursively(true);
    }

    /// <summary>
    /// MoneyWarnPanel calls this; it also closes the character and upgrades panels, whichever is
    /// open.
    /// </summary>
    public void ShowBuyCoinPanel() {
        backMessage.functionName = toStoreName;
        storePanel.SetActiveRecursively(false);

        characterPanel.SetActiveRecursively(false);
        upgradesPanel.SetActiveRecursively(false);

        buyCoinPanel.SetActiveRecursively(true);
    }

    public void ShowMoneyWarnPanel() {
        moneyWarnPanel.SetActiveRecursively(true);
    }

    public void ShowMoneyWarnPanelWithoutBuy() {
        moneyWarnWithoutBuyPanel.SetActiveRecursively(true);
    }

    void pausetomenu() {
        Player.self.Restart();

        pausePanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }

    void Menu() {
        Player.self.Restart();

        failPanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }
    public void ShowSave() {
        savepanel.SetActiveRecursively(true);
    }
    public void ShowFail() {
        playPanel.SetActiveRecursively(false);
        failPanel.SetActiveRecursively(true);
        Adunion4Unity.Instance.showInterstitialAd("gamegift");
    }

    void ShowHelp() {
        choosePanel.SetActiveRecursively(false);
        helpPanel.SetActiveRecursively(true);
    }
    void treasureToback()
    {
        treasurePanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }

    void HideHelp() {
        choosePanel.SetActiveRecursively(true);
        helpPanel.SetActiveRecursively(false);
    }

    public void ShowPause() {
        // Pausing is refused unless the player is in the normal running state, e.g. while dead or
        // initing; PausePanel's OnEnable stops time.
        if (Player.self.m_playerState != PlayerState.normal) {
            return;
        }

        playPanel.SetActiveRecursively(false);
        pausePanel.SetActiveRecursively(true);
    }

    void ResumeGame() {
        pausePanel.SetActiveRecursively(false);
        playPanel.SetActiveRecursively(true);
        // SendMessage calls Resume on every component of the play panel that has one.
        playPanel.SendMessage("Resume");
    }

    void ShowChestPanel() {
        chestPanel.SetActiveRecursively(true);
        mainPanel.SetActiveRecursively(false);
    }

    void CloseChestPanel() {
        chestPanel.SetActiveRecursively(false);
        mainPanel.SetActiveRecursively(true);
    }

    public void ShowConfirmExit() {
        confirmExitPanel.SetActiveRecursively(true);
    }
}

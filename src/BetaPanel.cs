/*
 * Button handlers for a panel that start a run or speed up or slow game time. They also keep the
 * achievement and leaderboard buttons hidden until Game Center authentication is reported.
 */
using UnityEngine;

public class BetaPanel : MonoBehaviour {
	public GameObject achievementObj;
	public GameObject leaderboardObj;

    void ClickStart()
    {
        smoothfollow.self.StartRun();
    }
    
    void ClickFast()
    {
        Player.self.FastGameTime();
    }

    void ClickSlow()
    {
	    Player.self.SlowGameTime();
    }

	void OnEnable()
	{
        achievementObj.SetActiveRecursively(PanelManager.me.isAuthenticate);
        leaderboardObj.SetActiveRecursively(PanelManager.me.isAuthenticate);
		
	    // Subscribed on enable and removed on disable, so enabling the panel again does not stack
	    // duplicate handlers.
	    PanelManager.gameCenterAuthenticate += OnAuthenticate;
	}

	void OnDisable()
	{
	    PanelManager.gameCenterAuthenticate -= OnAuthenticate;

	}

	void OnAuthenticate()
	{
        achievementObj.SetActiveRecursively(true);
        leaderboardObj.SetActiveRecursively(true);
	}
}

using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager _obj;

	public class PlayerRecord
	{
		public int WIN;
		public int TIE;
		public int LOST;
		public int COUNT;
	}

	public Vector3 SCREEN_SIZE;
	public string SELECTED_TEAM = string.Empty;
	public string OPPONENT_TEAM = string.Empty;
	public string CURRENT_SCREEN = string.Empty;
	public string m_userName = string.Empty;
	public int maxNameLength = 10;

	public int WICKETS_SELECTED;
	public int TARGET_SCORE;
	public int TOTAL_TARGET_SCORE;
	public int GAME_SCORE;
	public int TOTAL_GAME_SCORE;
	public int BALL_NUMBER;
	public int oppTeamWickets;
	public int TeamIndex_UR;
	public int TeamIndex_OPP;
	public int gamePlayCount;

	//score needed for 1 to 5 stars
	public int[] WICKET_STAR_1 = new int[5] { 10, 20, 30, 40, 50 };
	public int[] WICKET_STAR_3 = new int[5] { 20, 40, 60, 80, 100 };
	public int[] WICKET_STAR_5 = new int[5] { 30, 60, 90, 120, 150 };

	public PlayerRecord m_p_record = new PlayerRecord();
	public Sprite nightBg;

	public bool b_isGamePaused;
	public bool b_isReplay;
	public bool b_nightMode;
	public bool b_fromGameScene;
	public bool b_fullScreenGameShown;
	public bool b_isFullScreenOn;
	public bool b_isLeaderboardOn;
	public bool b_isTeamLeaderboardOn;
	public bool b_editName;
	public bool b_isDailyscoresubmited;
	public bool m_isBadWordsFetched;
	public bool m_isEnterNameOn;

	void Awake()
	{
		if (_obj)
		{
			Destroy(gameObject);
			return;
		}
		_obj = this;
		DontDestroyOnLoad(gameObject);
		TOTAL_GAME_SCORE = PlayerPrefs.GetInt("TOTAL_GAME_SCORE");
	}

	/*********************Achievements*********************/
	public void ACH_HattrickSix(int sixCount)
	{
		if (sixCount >= 3)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_HATTRICK_SIX", "Hattrick Six", sixCount);
	}

	public void ACH_HattrickFour(int fourCount)
	{
		if (fourCount >= 3)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_HATTRICK_FOUR", "Hattrick Four", fourCount);
	}

	public void ACH_25Sixes()
	{
		int totalSixes = PlayerPrefs.GetInt("TOTAL_SIXES") + 1;
		PlayerPrefs.SetInt("TOTAL_SIXES", totalSixes);
		if (totalSixes >= 25)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_25_SIXES", "25 Sixes", totalSixes);
	}

	public void ACH_25Fours()
	{
		int totalFours = PlayerPrefs.GetInt("TOTAL_FOURS") + 1;
		PlayerPrefs.SetInt("TOTAL_FOURS", totalFours);
		if (totalFours >= 25)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_25_FOURS", "25 Fours", totalFours);
	}

	public void ACH_TotalScore(int totalScore)
	{
		if (totalScore >= 1000)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_1000_RUNS", "1000 Runs", totalScore);
		if (totalScore >= 5000)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_5000_RUNS", "5000 Runs", totalScore);
	}

	public void ACH_GameScore()
	{
		if (GAME_SCORE >= 50)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_HALF_CENTURY", "Half Century", GAME_SCORE);
		if (GAME_SCORE >= 100)
			ThirdParties.i.ReportAchievements("YOUR_ACHIEVEMENT_ID_CENTURY", "Century", GAME_SCORE);
	}

	/*********************Device progress dialog*********************/
	public void ShowPreloader(string title, string message)
	{
		EtceteraAndroid.showProgressDialog(title, message);
	}

	public void HidePreloader()
	{
		EtceteraAndroid.hideProgressDialog();
	}
}

using System.Globalization;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class DeviceTests : GameTest
{
	[Fact]
	public void GooglePlay_SignsInForTheLeaderboardAndAchievements_AndWorksOnlyOnline()
	{
		Play.Start("MenuScene");
		Play.Click("GPLeaderboard");
		Assert.Equal(1, PlayerPrefs.GetInt("Authenticated"));
		Assert.Contains("[Google Play] leaderboard YOUR_LEADERBOARD_ID", Play.Log.ToString());
		Play.Click("Achievements");
		Assert.Contains("[Google Play] achievements: none yet", Play.Log.ToString());
		ThirdParties.i.ReportScoreFunc(3, "LEADERBOARD_ID");
		Assert.Equal(3, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID"]);
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Click("Achievements");
		Assert.Contains("toast: Check Your Internet Connection!", Play.Log.ToString());
	}

	[Fact]
	public void Achievements_AreReportedOnceEach_AtTheirCounts()
	{
		Play.Start("MenuScene");
		ThirdParties.i.AuthenticatePlayer();
		GameManager gm = GameManager._obj;
		gm.ACH_HattrickSix(2);
		gm.ACH_HattrickFour(2);
		Assert.Empty(PlayGamesPlatform.Instance.achievements);
		gm.ACH_HattrickSix(3);
		gm.ACH_HattrickSix(4);
		gm.ACH_HattrickFour(3);
		for (int i = 0; i < 24; i++) gm.ACH_25Sixes();
		gm.ACH_TotalScore(999);
		gm.GAME_SCORE = 49;
		gm.ACH_GameScore();
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_HATTRICK_SIX", "YOUR_ACHIEVEMENT_ID_HATTRICK_FOUR" }, PlayGamesPlatform.Instance.achievements);
		gm.ACH_25Sixes();
		gm.ACH_TotalScore(1000);
		gm.GAME_SCORE = 50;
		gm.ACH_GameScore();
		Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_25_SIXES", "YOUR_ACHIEVEMENT_ID_1000_RUNS", "YOUR_ACHIEVEMENT_ID_HALF_CENTURY" }, PlayGamesPlatform.Instance.achievements.Skip(2));
		Assert.Single(Play.Log.ToString().Split('\n'), l => l.Contains("Achievement Unlocked Hattrick Six"));
	}

	[Fact]
	public void Analytics_LogsEachEvent()
	{
		Play.Start("MenuScene");
		Play.Click("RateUs");
		Play.Click("GPLeaderboard");
		Engine.Broadcast("OnApplicationPause", true);
		Engine.Broadcast("OnApplicationQuit");
		string log = Play.Log.ToString();
		Assert.Contains("[flurry] session started", log);
		Assert.Contains("[flurry] event Rate This App", log);
		Assert.Contains("[analytics] screen Rate This App", log);
		Assert.Contains("[analytics] social Game Center/Logged In/https://plus.google.com", log);
		Assert.Contains("[flurry] session ended", log);
		Assert.Contains("[analytics] dispatched", log);
	}

	[Fact]
	public void RateAndShare_OpenTheStore_AndShareAScreenshot()
	{
		Play.Start("MenuScene");
		Play.Click("RateUs");
		Assert.Equal("market://details?id=com.telretix.ultimatepowercricket", Application.openedURL);
		Play.Click("Share");
		string path = Path.Combine(Application.persistentDataPath, "myImage.png");
		byte[] png = File.ReadAllBytes(path);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Equal(1280, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
		Assert.Contains("[device] share: World Cricket Championship - https://play.google.com/store/apps/details?id=com.telretix.ultimatepowercricket with " + path, Play.Log.ToString());
		Application.openedURL = null;
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Click("RateUs");
		Assert.Null(Application.openedURL);
		Assert.Contains("toast: Check Your Internet Connection!", Play.Log.ToString());
	}

	[Fact]
	public void RecordDatabase_IsResetOnTheFirstRun_AndKeptAcrossRuns()
	{
		Play.Start("MenuScene");
		Assert.Equal(1, PlayerPrefs.GetInt("XXXX"));
		Assert.Equal(0, GameManager._obj.m_p_record.COUNT);
		DemoEasySQLiteDynamicController.Instance.UpdateRecord(3, 1, 2, 6);
		Play.Start("MenuScene", keepData: true);
		Assert.Equal((3, 1, 2, 6), (GameManager._obj.m_p_record.WIN, GameManager._obj.m_p_record.TIE, GameManager._obj.m_p_record.LOST, GameManager._obj.m_p_record.COUNT));
	}

	[Fact]
	public void ItemTable_ListsEveryRow()
	{
		Play.Start("ItemTable");
		Assert.Contains("Id Number   |", GUI.drawn);
		Assert.Equal(new[] { "Bat", "Ball", "Stumps" }, GUI.drawn.Where(d => new[] { "Bat", "Ball", "Stumps", "Gloves" }.Contains(d)));
		DemoEasySQLiteDynamicController.Instance.dynamicDB.ExecuteNonQuery("INSERT INTO Item VALUES (4, 'Gloves', 5)");
		Engine.Frame();
		Assert.Contains("Gloves", GUI.drawn);
	}

	[Fact]
	public void DeviceFacts_PickTheBannerSize_TheCountry_TheConnection_AndTheVersion()
	{
		Assert.True(utilMy.isPhone(1280, 720, 320));
		Assert.False(utilMy.isPhone(2048, 1536, 264));
		Screen.dpi = 132;
		try { Play.Start(); }
		finally { Screen.dpi = 320; }
		Assert.Contains("[ads] banner 728x90 at Top", Play.Log.ToString());
		Assert.Equal(RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant(), ThirdParties.i.COUNTRY_CODE);
		Assert.Equal(1f, ThirdParties.i.currentVersion);
		Assert.True(ThirdParties.i.IsInternetAvailable());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False(ThirdParties.i.IsInternetAvailable());

		CultureInfo culture = CultureInfo.CurrentCulture;
		try
		{
			Application.version = "1.2.3";
			Play.Start();
			Assert.Equal(1.2f, ThirdParties.i.currentVersion);
			Assert.Equal(2, ThirdParties.i.yoyoGamesList.Count);
			Assert.False(ThirdParties.i.b_isNewVersionAvailable);
			CultureInfo.CurrentCulture = new CultureInfo("de-DE");
			Application.version = "1.0";
			Play.Start();
			Assert.Equal(1f, ThirdParties.i.currentVersion);
		}
		finally { CultureInfo.CurrentCulture = culture; Application.version = "1.0"; }
	}
}

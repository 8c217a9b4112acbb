using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : GameTest
{
	static GameManager Gm => GameManager._obj;

	[Fact]
	public void StartAMatch_LoadsTheTeamsSceneWithItsPlayer()
	{
		Play.Start("MenuScene");
		Play.ToMatchSelection();
		Play.Click("Wickets5", 5);
		Assert.Equal("AUS", Application.loadedLevelName);
		Assert.Equal(5, Gm.WICKETS_SELECTED);
		Assert.True(Play.Find("Player_AUS").activeSelf);
		Assert.Null(GameObject.Find("Player_IND"));
		Assert.Equal(8.89f, Gm.SCREEN_SIZE.x, 2);
	}

	[Fact]
	public void Batting_ATimedTapScoresAndAMissedBallIsAWicket()
	{
		Play.Start("MenuScene");
		Play.ToMatch();
		int wickets = Gm.WICKETS_SELECTED, before = Gm.TOTAL_TARGET_SCORE - Gm.TARGET_SCORE;
		Engine.Tap();
		Engine.RunFrames(162);
		Engine.Tap();
		Engine.RunFrames(100);
		Assert.InRange(Gm.GAME_SCORE, 1, 6);
		Assert.True(SoundManagaer._obj.gameSFX[2].isPlaying);
		Assert.Equal($"AUS : {before + Gm.GAME_SCORE}/{10 - wickets}", Play.Text("ScoreText"));
		Assert.Equal($"Target : {Gm.TOTAL_TARGET_SCORE}", Play.Text("TargetText"));
		Assert.Equal(Gm.GAME_SCORE, PlayerPrefs.GetInt("wickets_" + wickets));
		Engine.RunFrames(150);
		Assert.Equal($"AUS : {before + Gm.GAME_SCORE}/{10 - wickets + 1}", Play.Text("ScoreText"));
		Assert.True(Play.Get<Animator>("Stumps").GetBool("bowled"));
		Assert.True(SoundManagaer._obj.gameSFX[3].isPlaying);
	}

	[Fact]
	public void Batting_FoursAndSixesShowTheirBanners_AndFiftyRunsFireworks()
	{
		Play.Start("MenuScene");
		Play.ToMatch();
		Gm.TARGET_SCORE += 500;
		Gm.TOTAL_TARGET_SCORE += 500;
		PlayerController._obj.UpdateScore(6, 0);
		Assert.True(Play.Find("SIX_TXT").activeSelf);
		Assert.Null(GameObject.Find("Fireworks(Clone)"));
		Engine.RunSeconds(2.1f);
		Assert.Null(GameObject.Find("SIX_TXT"));
		PlayerController._obj.UpdateScore(4, 0);
		Assert.True(Play.Find("FOUR_TXT").activeSelf);
		PlayerController._obj.UpdateScore(40, 0);
		Assert.NotNull(GameObject.Find("Fireworks(Clone)"));
		Assert.True(SoundManagaer._obj.gameSFX[6].isPlaying);
		Engine.RunSeconds(3.3f);
		Assert.Null(GameObject.Find("Fireworks(Clone)"));
	}

	static LeaderboardData OpenAllTimeLeaderboard()
	{
		Play.Click("LeaderboardBtn", 2);
		Play.Click("AllTime");
		return Play.Get<LeaderboardData>("Scroller");
	}

	[Fact]
	public void MatchResult_AWinCountsInTheRecordTheDatabaseAndTheServer()
	{
		Play.Register("winner");
		Play.ToMatch();
		PlayerController._obj.UpdateScore(Gm.TARGET_SCORE, 0);
		Engine.RunSeconds(2.2f);
		Assert.Equal("WinScene", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("TOTAL_WINS"));
		Assert.Equal((1, 1), (Gm.m_p_record.WIN, Gm.m_p_record.COUNT));
		Assert.Equal(1, DemoEasySQLiteDynamicController.Instance.QueryRecord()[0].WIN);
		Assert.Equal("1", OpenAllTimeLeaderboard().rank_1_wicket.m_myWin);
		Assert.Equal("1", Play.Get<LeaderboardData>("Scroller").rankDaily_1_wicket.m_myWin);
	}

	[Fact]
	public void MatchResult_AllWicketsDownLoses_OrDrawsOneRunShort()
	{
		Play.Register("loser");
		Play.ToMatch();
		Engine.Tap();
		Engine.RunSeconds(2 + 3.5f * Gm.WICKETS_SELECTED + 2.2f);
		Assert.Equal("LostScene", Application.loadedLevelName);
		Assert.Equal((0, 1, 1), (Gm.m_p_record.WIN, Gm.m_p_record.LOST, Gm.m_p_record.COUNT));
		Assert.Equal(1, DemoEasySQLiteDynamicController.Instance.QueryRecord()[0].LOST);
		Assert.Equal("1", OpenAllTimeLeaderboard().rank_1_wicket.m_myLost);

		Play.Click("Replay", 3);
		Play.ToMatch();
		PlayerController._obj.UpdateScore(Gm.TARGET_SCORE - 1, 0);
		for (int i = 0; i < Gm.WICKETS_SELECTED; i++) PlayerController._obj.UpdateScore(0, 1);
		Engine.RunSeconds(2.2f);
		Assert.Equal("DrawScene", Application.loadedLevelName);
		Assert.Equal((1, 2), (Gm.m_p_record.TIE, Gm.m_p_record.COUNT));
		Assert.Equal("1", OpenAllTimeLeaderboard().rank_1_wicket.m_myTie);
	}

	[Fact]
	public void PauseStopsPlay_AndResumeGoesOn()
	{
		Play.Start("MenuScene");
		Play.ToMatch();
		Engine.Tap();
		Engine.RunFrames(130);
		Transform ball = Play.Find("Ball(Clone)").transform;
		float x = ball.position.x;
		Play.Click("Pause", 60);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Find("pauseScreen").activeSelf);
		Assert.True(AudioListener.pause);
		Assert.Equal(x, ball.position.x);
		Play.Click("Resume", 5);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Gm.b_isGamePaused);
		Assert.False(AudioListener.pause);
		Assert.Null(GameObject.Find("pauseScreen"));
		Assert.True(ball.position.x < x);
		Engine.Broadcast("OnApplicationPause", true);
		Assert.True(Gm.b_isGamePaused);
		Assert.Contains("[flurry] session ended", Play.Log.ToString());
	}

	[Fact]
	public void Ads_BannerFollowsTheScene_AndLeavingAMatchShowsAnInterstitial()
	{
		Play.Start("MenuScene");
		Assert.True(ThirdParties.bannerView.loaded);
		Play.Click("MoreGamesBtn");
		Assert.False(ThirdParties.bannerView.visible);
		Play.Click("CloseMoreGames");
		Assert.True(ThirdParties.bannerView.visible);
		Play.ToMatch();
		Assert.True(ThirdParties.bannerView.visible);
		var first = ThirdParties.interstitial;
		Play.Click("Pause");
		Play.Click("MainMenu", 3);
		Assert.Contains("[ads] interstitial shown", Play.Log.ToString());
		Assert.NotSame(first, ThirdParties.interstitial);
		Assert.True(ThirdParties.interstitial.IsLoaded());
		Assert.False(Gm.b_fromGameScene);
	}

	[Fact]
	public void MainMenuUndoesThePause_AndReplayAfterTheMatchKeepsTheLogoAside()
	{
		Play.Start("MenuScene");
		Play.ToMatch();
		Engine.Tap();
		Play.Click("Pause");
		Play.Click("MainMenu", 3);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.False(Gm.b_isGamePaused);
		Assert.All(SoundManagaer._obj.gameSFX, s => Assert.False(s.isPlaying));
		Play.ToMatch();
		for (int i = 0; i < Gm.WICKETS_SELECTED; i++) PlayerController._obj.UpdateScore(0, 1);
		Engine.RunSeconds(2.2f);
		Play.Click("Replay", 60);
		Assert.True(Gm.b_isReplay);
		Play.Click("Play", 60);
		Assert.Equal(3050f, Play.Find("GameLogo").transform.position.x);
		Assert.Equal(360f, Play.Find("TeamContainer").transform.position.y, 1);
	}
}

using System;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void IntroNameEntry_ShowsContinueOnlyForLongerNames_AndCutsTheWelcome()
	{
		Play.Start();
		InputBox box = Play.Get<InputBox>("InputBox");
		Play.Type("NameInput", "ab");
		Assert.False(box.dummyObject.activeSelf);
		Assert.False(box.continueButn.activeSelf);
		Assert.True(box.requiredText.activeSelf);
		Assert.Equal("Welcome Ab", box.welcometext.text);
		Play.Type("NameInput", "sachin tendulkar");
		Assert.True(box.continueButn.activeSelf);
		Assert.False(box.requiredText.activeSelf);
		Assert.Equal("Welcome Sachin Ten..", box.welcometext.text);
		Play.Type("NameInput", "");
		Assert.True(box.dummyObject.activeSelf);
		Play.Type("NameInput", "Sachin");
		Play.Click("Continue", 2);
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal("sachin", GameManager._obj.m_userName);
	}

	[Fact]
	public void Registration_ReplacesBadWords_StoresTheKeys_AndWelcomesTheReturningPlayer()
	{
		Play.Start("MenuScene");
		Assert.Equal(0f, Play.Get<RectTransform>("EnterName").anchoredPosition.x);
		Play.Type("NameInput", "idiot fan");
		Play.Click("ContinueName", 5);
		Assert.Equal("hero fan", PlayerPrefs.GetString("m_pname"));
		Assert.Equal(1, PlayerPrefs.GetInt("P_REGISTEREDUSER"));
		Assert.NotEqual("", PlayerPrefs.GetString("m_key"));
		Assert.NotEqual("", PlayerPrefs.GetString("m_did"));
		Assert.Equal("Welcome hero fan", Play.Text("WelcomeText"));
		Assert.Equal(10000f, Play.Get<RectTransform>("EnterName").anchoredPosition.x);

		Play.Start("MenuScene", keepData: true);
		Assert.Equal("   Welcome, Hero Fan", Play.Text("WelcomeText"));
		Assert.Equal(10000f, Play.Get<RectTransform>("EnterName").anchoredPosition.x);
		Play.Click("EditName");
		Assert.Equal(0f, Play.Get<RectTransform>("EnterName").anchoredPosition.x);
		Assert.True(GameManager._obj.m_isEnterNameOn);
		Play.Click("CancelName");
		Assert.Equal(10000f, Play.Get<RectTransform>("EnterName").anchoredPosition.x);
		Assert.False(GameManager._obj.m_isEnterNameOn);

		Play.Start("MenuScene");
		Play.Type("NameInput", "big crap");
		Play.Click("ContinueName", 5);
		Assert.Equal("big rap", PlayerPrefs.GetString("m_pname"));
	}

	[Fact]
	public void Registration_BringsBackTheServersRecord()
	{
		string device = Guid.NewGuid().ToString();
		JsonNode data = Play.Post("/register_user", new JsonObject { ["uid"] = device, ["pName"] = "old" })["data"];
		Play.Post("/update_score", new JsonObject { ["dId"] = (string)data["dId"], ["pName"] = "old", ["win"] = 5, ["tie"] = 1, ["lost"] = 2, ["p_count"] = 8, ["hash"] = Play.Hash(5, (string)data["key"]) });
		Play.Start("MenuScene", device: device);
		Play.Type("NameInput", "returning");
		Play.Click("ContinueName", 5);
		Assert.Equal(5, GameManager._obj.m_p_record.WIN);
		Assert.Equal(8, GameManager._obj.m_p_record.COUNT);
		Assert.Equal(2, DemoEasySQLiteDynamicController.Instance.QueryRecord()[0].LOST);
	}

	[Fact]
	public void Registration_OfflineIsDoneOnTheNextOnlineStart_UnderTheStoredName()
	{
		Play.Start("MenuScene");
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Type("NameInput", "late comer");
		Play.Click("ContinueName", 5);
		Assert.Equal(0, PlayerPrefs.GetInt("P_REGISTEREDUSER"));
		Play.Start("MenuScene", keepData: true, device: SystemInfo.deviceUniqueIdentifier);
		Assert.Equal(1, PlayerPrefs.GetInt("P_REGISTEREDUSER"));
		Assert.Contains("\"pName\":\"late comer\"", Play.Log.ToString());
	}

	[Fact]
	public void TeamSelection_ScrollsAndWraps_AndKeepsTheTwoTeamsApart()
	{
		Play.Start("MenuScene");
		Play.Click("Play", 10);
		Button next = Play.Get<Button>("nextButton");
		Transform opp = Play.Find("oppTeamGrid").transform;
		Assert.False(next.interactable);
		Play.Click("urUp", 12);
		Assert.Equal(1, GameManager._obj.TeamIndex_UR);
		Assert.Equal("1", PlayerPrefs.GetString("INDEX_1"));
		Assert.Equal("AUS", GameManager._obj.SELECTED_TEAM);
		Assert.False(opp.GetChild(1).GetComponent<Button>().interactable);
		Assert.True(opp.GetChild(0).GetComponent<Button>().interactable);
		Assert.True(next.interactable);
		Play.Click("oppUp", 12);
		Assert.Equal(1, GameManager._obj.TeamIndex_OPP);
		Assert.Equal("1", PlayerPrefs.GetString("INDEX_2"));
		Assert.False(next.interactable);
		Play.Click("urDown", 12);
		Play.Click("urDown", 12);
		Assert.Equal(7, GameManager._obj.TeamIndex_UR);
		Assert.Equal("WI", GameManager._obj.SELECTED_TEAM);
		Play.Click("BackToStart", 60);
		Assert.Equal("Start", GameManager._obj.CURRENT_SCREEN);
		Assert.Equal(640f, Play.Find("GameLogo").transform.position.x, 1);
		Assert.True(Play.Find("EnterName").activeSelf);
	}

	[Fact]
	public void MatchSetup_TypesTheTargetLetterByLetter_AndGoesBackToTeams()
	{
		Play.Start("MenuScene");
		Play.Click("Play", 10);
		Play.Click("urUp", 12);
		Play.Click("nextButton", 70);
		GameManager gm = GameManager._obj;
		string first = $"IND: {gm.TOTAL_TARGET_SCORE - 1}/{gm.oppTeamWickets}";
		Assert.InRange(Play.Text("Line1").Length, 1, first.Length - 1);
		Assert.StartsWith(Play.Text("Line1"), first);
		Engine.RunSeconds(6);
		Assert.InRange(gm.WICKETS_SELECTED, 2, 5);
		Assert.Equal("AUS", gm.SELECTED_TEAM);
		Assert.Equal("IND", gm.OPPONENT_TEAM);
		Assert.Equal(first, Play.Text("Line1"));
		Assert.Equal($"AUS: {gm.TOTAL_TARGET_SCORE - gm.TARGET_SCORE}/{10 - gm.WICKETS_SELECTED}", Play.Text("Line2"));
		Assert.Equal($"AUS needs {gm.TARGET_SCORE} runs to win", Play.Text("Line3"));
		Assert.Equal($"with {gm.WICKETS_SELECTED} wickets remaining", Play.Text("Line4"));
		Assert.Equal("All The Best!", Play.Text("Line5"));
		Assert.Equal("flag_IND", Play.Get<Image>("Flag1").sprite.name);
		Assert.Equal("flag_AUS", Play.Get<Image>("Flag2").sprite.name);
		Play.Click("BackToTeams", 60);
		Assert.Equal("TeamSelection", gm.CURRENT_SCREEN);
		Assert.True(Play.Find("SelectTeamText").activeSelf);
	}

	[Fact]
	public void Sound_FlipsTheSetting_TheButton_AndEverySound()
	{
		Play.Start("MenuScene");
		Transform button = Play.Find("SoundBtn").transform;
		Play.Click("SoundBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("musicOn"));
		Assert.True(button.GetChild(1).gameObject.activeSelf);
		Assert.False(button.GetChild(0).gameObject.activeSelf);
		Assert.All(SoundManagaer._obj.gameSFX, s => Assert.True(s.mute));
		Play.Click("SoundBtn");
		Assert.Equal(0, PlayerPrefs.GetInt("musicOn"));
		Assert.True(button.GetChild(0).gameObject.activeSelf);
		Assert.All(SoundManagaer._obj.gameSFX, s => Assert.False(s.mute));
	}

	static string[] StarSprites(string name) => Play.Find(name).GetComponentsInChildren<Image>().Select(i => i.sprite.name).ToArray();

	[Fact]
	public void Stars_FollowTheBestScoreInTheMenu_AndTheMatchScoreAfterIt()
	{
		Play.Start();
		PlayerPrefs.SetInt("wickets_1", 25);
		PlayerPrefs.SetInt("wickets_5", 150);
		Application.LoadLevel("MenuScene");
		Engine.RunFrames(3);
		Assert.Equal(new[] { "star", "star", "emptyStar", "emptyStar", "emptyStar" }, StarSprites("Stars1"));
		Assert.All(StarSprites("Stars3"), s => Assert.Equal("emptyStar", s));
		Assert.All(StarSprites("Stars5"), s => Assert.Equal("star", s));
		GameManager._obj.WICKETS_SELECTED = 3;
		GameManager._obj.GAME_SCORE = 45;
		Application.LoadLevel("WinScene");
		Engine.RunFrames(3);
		Assert.Equal(new[] { "star", "star", "emptyStar", "emptyStar", "emptyStar" }, StarSprites("Stars"));
	}

	static string Cell(Transform row, int column) => row.GetChild(column).GetComponent<Text>().text;

	[Fact]
	public void GlobalLeaderboard_ListsThePlayersInRankOrder_AndSwitchesDailyAndAllTime()
	{
		JsonNode data = Play.Post("/register_user", new JsonObject { ["uid"] = Guid.NewGuid().ToString(), ["pName"] = "a very long player name" })["data"];
		string dId = (string)data["dId"], key = (string)data["key"];
		Play.Post("/update_score", new JsonObject { ["dId"] = dId, ["win"] = 999, ["tie"] = 0, ["lost"] = 0, ["p_count"] = 999, ["hash"] = Play.Hash(999, key) });
		Play.Post("/update_score", new JsonObject { ["dId"] = dId, ["win"] = 77, ["tie"] = 0, ["lost"] = 0, ["daily"] = "1", ["hash"] = Play.Hash(77, key) });
		Play.Register("meena");
		Play.Click("LeaderboardBtn", 2);
		Assert.Equal(0f, Play.Get<RectTransform>("Leaderboard").anchoredPosition.x);
		Transform grid = Play.Find("Grid").transform, you = Play.Find("YouRank").transform;
		Assert.Equal(new[] { "1", "A Very Long ...", "77", "0", "0" }, Enumerable.Range(1, 5).Select(c => Cell(grid.GetChild(0), c)));
		Assert.Equal("You", Cell(you, 1));
		Assert.Equal("0", Cell(you, 2));
		Assert.True(int.Parse(Cell(you, 0)) > 1);
		Play.Click("AllTime");
		Assert.Equal("999", Cell(grid.GetChild(0), 3));
		Play.Click("Daily");
		Assert.Equal("77", Cell(grid.GetChild(0), 3));
		Play.Click("CloseLeaderboard");
		Assert.Equal(1100f, Play.Get<RectTransform>("Leaderboard").anchoredPosition.x);
		Assert.False(GameManager._obj.b_isLeaderboardOn);
	}

	[Fact]
	public void TeamLeaderboard_OpensOnlyOnline()
	{
		Play.Start("MenuScene");
		Play.Click("TeamLeaderboardBtn");
		Assert.Equal(0f, Play.Get<RectTransform>("TeamLeaderboard").anchoredPosition.x);
		Assert.True(GameManager._obj.b_isTeamLeaderboardOn);
		Play.Click("CloseTeamLeaderboard");
		Assert.Equal(2592f, Play.Get<RectTransform>("TeamLeaderboard").anchoredPosition.x);
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Click("TeamLeaderboardBtn");
		Assert.Equal(2592f, Play.Get<RectTransform>("TeamLeaderboard").anchoredPosition.x);
		Assert.Contains("toast: Check Internet Connection!", Play.Log.ToString());
	}

	[Fact]
	public void MoreGames_ShowsAStripPerGame_AndOpensItsLink()
	{
		Play.Start("MenuScene");
		Transform grid = Play.Find("MoreGamesGrid").transform;
		Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(0, grid.childCount).Select(i => grid.GetChild(i).name));
		Assert.Equal("Tennis Star", Cell(grid.GetChild(1), 1));
		Assert.Equal(100, grid.GetChild(1).GetComponentsInChildren<Image>()[0].sprite.texture.width);
		Play.Click("MoreGamesBtn", 40);
		Assert.True(Play.Get<ButtonHandler>("ButtonHandler").b_isMoreGamesOn);
		Assert.Equal(360f, Play.Find("MoreGames").transform.position.y, 1);
		Play.Click("2");
		Assert.Equal("market://details?id=com.example.tennisstar", Application.openedURL);
		Play.Get<ButtonHandler>("ButtonHandler").MoreGamesButtonClick(Play.Find("3"));
		Assert.Equal("market://details?id=com.example.hockeyhero", Application.openedURL);
		Play.Click("CloseMoreGames", 40);
		Assert.False(Play.Get<ButtonHandler>("ButtonHandler").b_isMoreGamesOn);
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Click("MoreGamesBtn");
		Assert.Contains("toast: Check Your Internet Connection!", Play.Log.ToString());
	}

	[Fact]
	public void FullScreenPromo_ShowsOncePerRunForARegisteredPlayer_AndYesOpensTheStore()
	{
		Play.Register("promo fan");
		Assert.False(GameManager._obj.b_fullScreenGameShown);
		Play.Start("MenuScene", keepData: true);
		Engine.RunSeconds(1);
		FullScreenAd promo = Play.Get<FullScreenAd>("FullScreenAd");
		Assert.True(promo.FullScreenAdd.activeSelf);
		Assert.Equal(480, promo.gameIcon.sprite.texture.width);
		Assert.Equal(1, PlayerPrefs.GetInt("FULL_COUNT"));
		Play.Click("PromoYes", 30);
		Assert.Equal("market://details?id=com.example.colorswitch", Application.openedURL);
		Assert.Equal(0f, promo.transform.localScale.x);
		Application.LoadLevel("MenuScene");
		Engine.RunSeconds(1);
		Assert.False(Play.Get<FullScreenAd>("FullScreenAd").FullScreenAdd.activeSelf);

		Play.Start("MenuScene", keepData: true);
		Engine.RunSeconds(1);
		Assert.Equal(0, PlayerPrefs.GetInt("FULL_COUNT"));
		Assert.Equal("fullscreen2.png", Play.Get<FullScreenAd>("FullScreenAd").gameIcon.sprite.texture.name);
		Play.Click("PromoNo", 30);
		Assert.Equal(0f, Play.Get<FullScreenAd>("FullScreenAd").transform.localScale.x);
		Assert.Equal("market://details?id=com.example.colorswitch", Application.openedURL);
	}

	[Fact]
	public void PromoSettingsAndYoYo_ComeFromTheServer()
	{
		Play.Start("MenuScene");
		Assert.Equal(1, ThirdParties.i.interstitialFrequency);
		Assert.Equal(1.1f, ThirdParties.i.newVersion);
		Assert.True(ThirdParties.i.b_isNewVersionAvailable);
		Assert.Equal(2, ThirdParties.i.yoyoGamesList.Count);
		Assert.All(ThirdParties.i.yoyoGamesList, g => Assert.NotNull(g.image));
		Assert.Equal(128, Play.Get<Image>("YoYoGame").sprite.texture.width);
		Assert.Contains("YoYo game shown : Archery Master", Play.Log.ToString());
	}

	[Fact]
	public void MenuMotion_MovesThePanelsAndCyclesTheSlideShow()
	{
		Play.Start("MenuScene");
		Transform logo = Play.Find("GameLogo").transform, slide = Play.Find("Slide").transform;
		Assert.Equal(-640f, logo.position.x);
		Engine.RunSeconds(0.2f);
		Assert.Equal("slide2", slide.GetComponent<SpriteRenderer>().sprite.name);
		Assert.InRange(slide.position.x, 0.1f, 5.9f);
		Engine.RunSeconds(0.3f);
		Assert.InRange(logo.position.x, -639f, 639f);
		Engine.RunSeconds(0.6f);
		Assert.Equal(640f, logo.position.x, 1);
		Assert.Equal(216f, Play.Find("PlayPanel").transform.position.y, 1);
		Assert.Equal(0f, slide.position.x, 1);
		Assert.Equal("slide2", slide.GetComponent<SpriteRenderer>().sprite.name);
		Engine.RunSeconds(7.2f);
		Assert.Equal(192f, Play.Find("Trophy").transform.position.x, 1);
		Assert.InRange(slide.position.x, 0.1f, 5.9f);
		Engine.RunSeconds(1f);
		Assert.Equal(0f, slide.position.x, 1);
		Assert.Equal("slide3", slide.GetComponent<SpriteRenderer>().sprite.name);
		Play.Click("Play", 60);
		Assert.Equal(360f, Play.Find("TeamContainer").transform.position.y, 1);
		Assert.Equal(1920f, logo.position.x, 1);
	}
}

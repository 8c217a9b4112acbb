// The example host's scenes: what the Unity editor would have laid out and wired for each scene the
// game loads (objects, components, the values set in the inspector and the buttons' onClick targets).
// No game logic here: the game's scripts do all the work.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static readonly string[] Teams = { "IND", "AUS", "PAK", "SL", "ENG", "SA", "NZ", "WI" };
	static string server;

	/// <summary>Registers every scene with the engine; the game's server links point at serverUrl.</summary>
	public static void Register(string serverUrl)
	{
		server = serverUrl;
		Engine.RegisterScene("IntroScene", Intro);
		Engine.RegisterScene("MenuScene", Menu);
		foreach (string team in Teams) Engine.RegisterScene(team, Match);
		foreach (string result in new[] { "WinScene", "LostScene", "DrawScene" }) Engine.RegisterScene(result, Result);
		Engine.RegisterScene("ItemTable", () => Add<DemoEasySQLiteStaticController>(Go("ItemTable"), c => c.staticDB = Database(c.gameObject)));
	}

	/// <summary>Starts the game: the objects that live through the whole run, then the first scene.</summary>
	public static void Boot(string firstScene = "IntroScene")
	{
		Engine.Build(() =>
		{
			Add<GameManager>(Go("GameManager"), g => g.nightBg = Art("nightBg"));
			GameObject thirdParties = Go("ThirdParties");
			GoogleAnalyticsV4 analytics = Add<GoogleAnalyticsV4>(thirdParties);
			Add<ThirdParties>(thirdParties, t => t.googleAnalytics = analytics);
			GameObject sound = Go("SoundManager");
			string[] clips = { "IntroMusic", "GameOverMusic", "BallHit", "Bowled", "BowledCrowd", "SixHit", "MileStone", "Crowd" };
			Add<SoundManagaer>(sound, s => s.gameSFX = clips.Select(clip => Add<AudioSource>(Go(clip, sound))).ToArray());
			GameObject record = Go("RecordDatabase");
			UnityEngine.Object.DontDestroyOnLoad(record);
			Add<DemoEasySQLiteDynamicController>(record, c => c.dynamicDB = Database(record));
		});
		Engine.LoadScene(firstScene);
	}

	static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.SetParent(parent?.transform);
		go.transform.localPosition = new Vector3(x, y, 0);
		go.SetActive(active);
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	static Text Label(string name, GameObject parent, string text = "", bool active = true) => Add<Text>(Go(name, parent, active: active), t => t.text = text);

	static GameObject Btn(string name, GameObject parent, Action onClick, bool active = true, float x = 0, float y = 0)
	{
		GameObject go = Go(name, parent, x, y, active);
		Add<Image>(go);
		Add<Button>(go).onClick.AddListener(onClick);
		return go;
	}

	/// <summary>Missing art: a blank placeholder sprite.</summary>
	static Sprite Art(string name) => new Sprite { name = name };

	static EasySQLiteManager Database(GameObject go) => Add<EasySQLiteManager>(go, m =>
	{
		m.databaseName = "game.db";
		m.preparedDatabase = Path.Combine(AppContext.BaseDirectory, "Data", "DemoEasySQLite", "prepared.sql");
	});

	static void TweenX(GameObject go, float multiplier, float time, float delay) =>
		Add<TweenX>(go, t => { t.multiplier = multiplier; t.time = time; t.delay = delay; });

	static void TweenY(GameObject go, float multiplier, float time, float delay) =>
		Add<TweenY>(go, t => { t.multiplier = multiplier; t.time = time; t.delay = delay; });

	static void SoundButton(GameObject parent, ButtonHandler bh)
	{
		GameObject sound = Btn("SoundBtn", parent, bh.SoundOnOff);
		Go("SoundOn", sound);
		Go("SoundOff", sound);
		SoundManagaer._obj.soundHandler = sound;
		SoundManagaer._obj.toggleSoundButton();
	}

	//a name input with its placeholder, required text and continue button (InputBox)
	static void NameEntry(GameObject parent, string continueName, Action onContinue, Text welcome)
	{
		InputBox box = Add<InputBox>(Go("InputBox", parent));
		GameObject input = Go("NameInput", parent);
		InputField field = Add<InputField>(input);
		box.ipText = input;
		box.dummyObject = Label("Placeholder", input, "Enter your name").gameObject;
		box.requiredText = Label("RequiredText", parent, "Please enter at least 3 letters", false).gameObject;
		box.continueButn = Btn(continueName, parent, onContinue, false);
		box.welcometext = welcome;
		field.onEndEdit.AddListener(_ => box.onClickedInputBox(field));
	}

	static void Intro()
	{
		GameObject canvas = Go("Canvas");
		NameEntry(canvas, "Continue", () => Application.LoadLevel("MenuScene"), Label("WelcomeText", canvas));
	}

	static void Menu()
	{
		GameObject canvas = Go("Canvas");
		ButtonHandler bh = Add<ButtonHandler>(Go("ButtonHandler", canvas));

		bh.GameLogo = Go("GameLogo", canvas, -640, 560);
		TweenX(bh.GameLogo, 0.5f, 0.6f, 0.2f);
		GameObject playPanel = Go("PlayPanel", canvas, 640, -200);
		Add<UIExampleCS>(playPanel, u => { u.button = (RectTransform)playPanel.transform; u.b_moveY = true; u.multiplier = 0.3f; u.time = 0.5f; u.delay = 0.3f; });
		Btn("Play", playPanel, bh.PlayBtn);
		GameObject trophy = Go("Trophy", canvas, -200, 300);
		Add<UIExampleCS>(trophy, u => { u.button = (RectTransform)trophy.transform; u.b_logo = true; u.multiplier = 0.15f; u.time = 0.8f; u.delay = 0.5f; });
		GameObject slideShow = Go("SlideShow");
		Add<SpriteRenderer>(Go("Slide", slideShow, 6));
		Add<SlideShow>(slideShow, s => s._sprites = new[] { Art("slide1"), Art("slide2"), Art("slide3") });

		Btn("RateUs", canvas, bh.RateMyApp);
		Btn("Share", canvas, bh.AllShare);
		Btn("GPLeaderboard", canvas, bh.ShowLeaderboard);
		Btn("Achievements", canvas, bh.ShowAchievements);
		Btn("MoreGamesBtn", canvas, bh.ShowMoreGames);
		Btn("TeamLeaderboardBtn", canvas, bh.ShowTeamLeadboard);
		bh.m_leaderboard = Btn("LeaderboardBtn", canvas, bh.ShowGloabalLeaderboard);
		SoundButton(canvas, bh);

		//player name
		GameObject enterName = Go("EnterName", canvas, 10000, 10000);
		RegesterUserScreen register = Add<RegesterUserScreen>(enterName);
		register.link_register_user = server + "/register_user";
		register.link_update_score = server + "/update_score";
		register.WelcomeText = Label("WelcomeText", canvas, "", false).gameObject;
		register.EditButn = Btn("EditName", canvas, register.EditName, false);
		register.CancelBtn = Btn("CancelName", enterName, register.HideEnterNameBg, false);
		NameEntry(enterName, "ContinueName", register.ContinueGame, Label("Title", enterName, "Enter Your Name"));
		bh.m_enterName = enterName;
		bh.m_editbtn = register.EditButn;

		//team selection
		bh.SelectTeamText = Label("SelectTeamText", canvas, "Select your team and your opponent", false).gameObject;
		bh.SelectMatchText = Label("SelectMatchText", canvas, "Select the match", false).gameObject;
		GameObject teams = Go("TeamContainer", canvas, 640, -1000);
		TweenY(teams, 0.5f, 0.5f, 0f);
		foreach (string grid in new[] { "urTeamGrid", "oppTeamGrid" })
		{
			GameObject gridObj = Go(grid, teams);
			ScrollViewY scroll = Add<ScrollViewY>(gridObj);
			foreach (string team in Teams) Btn(team, gridObj, () => { });
			string prefix = grid.Substring(0, grid.Length - 8);
			scroll.upArrow = Btn(prefix + "Up", teams, scroll.upArrowPressed);
			scroll.downArrow = Btn(prefix + "Down", teams, scroll.downArrowPressed);
			if (prefix == "ur") { bh.upArrow = scroll.upArrow; bh.downArrow = scroll.downArrow; }
		}
		Btn("nextButton", teams, bh.Next);
		Btn("BackToStart", teams, bh.SetActiveStart);

		//match selection
		GameObject commentary = Go("AllTextCommentary", canvas, 640, -1000);
		TweenY(commentary, 0.5f, 0.5f, 0f);
		Add<Commentary>(commentary, c =>
		{
			c.commentaryTexts = Enumerable.Range(1, 5).Select(i => Label("Line" + i, commentary)).ToList();
			c.flagsSprite = Teams.Select(t => Art("flag_" + t)).ToList();
			c.flagSprite = Enumerable.Range(1, 3).Select(i => Add<Image>(Go("Flag" + i, commentary)).gameObject).ToList();
		});
		foreach (int wickets in new[] { 1, 3, 5 }) Btn("Wickets" + wickets, commentary, () => bh.PlayGame(wickets));
		Btn("Skip", commentary, bh.Skip);
		Btn("BackToTeams", commentary, bh.Deactive_MatchSelection);

		foreach (int wickets in new[] { 1, 3, 5 }) Stars("Stars" + wickets, canvas, wickets, false);
		Leaderboard(canvas);

		//more games
		bh.moreGames = Go("MoreGames", canvas, 640, -1000);
		TweenY(bh.moreGames, 0.5f, 0.5f, 0f);
		GameObject strip = Engine.Prefab(Go("GameStrip"));
		Add<Button>(strip);
		Add<Image>(Go("Picture", Go("Icon", strip)));
		Label("GameName", strip);
		Add<MoreGamesData>(Go("MoreGamesGrid", bh.moreGames), m => m.m_strip = strip);
		Btn("CloseMoreGames", bh.moreGames, bh.HideScrollView);

		//promos
		GameObject fullScreen = Go("FullScreenAd", canvas);
		fullScreen.transform.localScale = Vector3.zero;
		FullScreenAd promo = Add<FullScreenAd>(fullScreen);
		promo.FullScreenAdd = Go("FullScreenPanel", fullScreen, active: false);
		promo.gameIcon = Add<Image>(Go("GameIcon", promo.FullScreenAdd));
		Btn("PromoYes", promo.FullScreenAdd, promo.OnClickYes);
		Btn("PromoNo", promo.FullScreenAdd, promo.OnClickNo);
		Btn("PromoClose", promo.FullScreenAdd, promo.HideAdds);
		GameObject yoyo = Go("YoYoGame", canvas);
		Add<YoYoController>(yoyo, y => y.yoyoImage = Add<Image>(yoyo));

		bh.m_teamLeaderboard = Go("TeamLeaderboard", canvas, 2592, 0);
		string[] teamNames = { "India", "Australia", "Pakistan", "Sri Lanka", "England", "South Africa", "New Zealand", "West Indies" };
		Add<TeamLeaderboard>(bh.m_teamLeaderboard, t => t.TeamName = teamNames.ToList());
		foreach (string team in teamNames) Label(team, bh.m_teamLeaderboard, team);
		Btn("CloseTeamLeaderboard", bh.m_teamLeaderboard, bh.HideTeamLeaderboard);
	}

	static void Stars(string name, GameObject parent, int wickets, bool animated)
	{
		GameObject stars = Go(name, parent);
		Add<StarController>(stars, s => { s.num_wickets = wickets; s.b_animatedStars = animated; s.emptyStarSprite = Art("emptyStar"); });
		for (int i = 1; i <= 5; i++) Add<Image>(Go("Star" + i, stars), img => img.sprite = Art("star"));
	}

	static void Leaderboard(GameObject canvas)
	{
		GameObject panel = Go("Leaderboard", canvas, 1100, 0);
		GameObject scroller = Go("Scroller", panel);
		LeaderboardData data = Add<LeaderboardData>(scroller);
		GameObject buttons = Go("buttonsParent", panel);
		Btn("CloseLeaderboard", buttons, data.HideLeaderboard);
		foreach (string header in new[] { "Leaderboard", "Name", "Win", "Lost" }) Label("Header" + header, buttons, header);
		foreach (int wickets in new[] { 1, 3, 5 }) Label("Text", Btn(wickets + "Wicket", buttons, () => data.SetWicketWiseLeaderboard(wickets)), wickets + " Wicket");
		Label("Text", Btn("Daily", buttons, () => data.SetTypeWiseLeaderBoard(0)), "Daily");
		Label("Text", Btn("AllTime", buttons, () => data.SetTypeWiseLeaderBoard(1)), "All Time");
		GameObject strip = Engine.Prefab(Go("Strip"));
		Add<Image>(Go("Bg", strip));
		foreach (string column in new[] { "Number", "Name", "Win", "Tie", "Lost" }) Label(column, strip);
		GameObject you = Go("YouRank", panel);
		foreach (string column in new[] { "Rank", "Name", "Win", "Tie", "Lost" }) Label(column, you);
		data.m_strip = strip;
		data._parentLeaderboardData = Go("Grid", scroller);
		data.youRank = you;
		data.buttonsParent = buttons.transform;
		data.m_leaderboard = panel;
		data._btnSprite = Art("tabSelected");
		data._btnOriginalSprite = Art("tab");
		data.link_register_user = server + "/register_user";
		data.link_update_score = server + "/update_score";
		data.link_get_leaderboard = server + "/get_leaderboard";
	}

	//a team's batting scene
	static void Match()
	{
		GameObject camera = Go("Main Camera", null, 0, 0);
		camera.transform.position = new Vector3(0, 0, -10);
		Add<Camera>(camera);
		Add<SetViewPort>(camera);
		GameObject canvas = Go("Canvas");
		ButtonHandler bh = Add<ButtonHandler>(Go("ButtonHandler", canvas));
		Btn("Pause", canvas, bh.PauseGame);
		GameObject pause = Go("pauseScreen", canvas, active: false);
		Btn("Resume", pause, bh.ResumeGame);
		Btn("MainMenu", pause, bh.MainMenu);
		GameObject sound = Btn("SoundBtn", canvas, bh.SoundOnOff);
		Go("SoundOn", sound);
		Go("SoundOff", sound);

		Add<SpriteRenderer>(Go("inGameBg"), r => r.sprite = Art("dayBg"));
		Go("Wicket_hand", null, -5.6f, -2f);
		Go("arrow", null, 0, -1.5f);
		GameObject stumps = Go("Stumps", null, -5f, -2.5f);
		Add<Animator>(stumps);
		Add<Collider2D>(stumps, c => { c.isTrigger = true; c.size = new Vector2(0.4f, 3f); });
		Go("FireworksPosition", null, 0, 3f);
		foreach (string banner in new[] { "SIX_TXT", "FOUR_TXT" }) Add<Animator>(Label(banner, canvas, banner.Substring(0, banner.Length - 4) + "!").gameObject);

		//the run zones at the screen's right edge, where the hit forces carry the ball
		GameObject runs = Go("Runs_container");
		foreach (var (zone, top, bottom) in new[] { ("Six", 6f, 1f), ("Four", 1f, -0.5f), ("Three", -0.5f, -2f), ("Two", -2f, -3.5f), ("One", -3.5f, -7f) })
		{
			GameObject z = Go(zone, runs, 0.5f, (top + bottom) / 2);
			Add<Animator>(z);
			Add<Collider2D>(z, c => { c.isTrigger = true; c.size = new Vector2(1f, top - bottom); });
		}

		GameObject board = Go("ScoreBoard", canvas);
		for (int column = 0; column < 6; column++)
		{
			GameObject digits = Go("Column" + (column + 1), board);
			for (int d = 0; d < 10; d++) Go(d.ToString(), digits, active: false);
		}

		GameObject ball = Engine.Prefab(Go("Ball"));
		Add<BallController>(ball);
		Add<Collider2D>(ball, c => c.size = new Vector2(0.3f, 0.3f));
		GameObject hitBall = Engine.Prefab(Go("BallHit"));
		Add<BallhitController>(hitBall);
		Add<Rigidbody2D>(hitBall);
		Add<Collider2D>(hitBall, c => c.size = new Vector2(0.3f, 0.3f));
		GameObject fireworks = Engine.Prefab(Go("Fireworks"));
		Add<DestroyObj>(fireworks);

		GameObject batsman = Go("Batsman", null, -4.5f, -2f);
		Add<Animator>(batsman);
		Add<PlayerSelection>(batsman, p => p.players = new[] { "IND", "PAK", "AUS", "ENG", "NZ", "SA", "SL", "WI" }.Select(t => Go("Player_" + t, batsman, active: false)).ToArray());
		GameObject tapToPlay = Label("TapToPlay", canvas, "Tap to play").gameObject;
		TweenY(tapToPlay, 0.2f, 0.4f, 0f);
		Add<PlayerController>(batsman, p =>
		{
			p.ScoreBoard = board;
			p.ballObject_Bowl = new[] { ball };
			p.ballObject_Bat = hitBall;
			p.scoreText = Label("ScoreText", canvas).gameObject;
			p.bestScoreText = Label("OpponentText", canvas).gameObject;
			p.wicketsLeftText = Label("TargetText", canvas).gameObject;
			p.pauseScreen = pause;
			p.SoundHandler = sound;
			p.RunsText = Label("RunsText", canvas, "Runs").gameObject;
			p.SlideBanner = Go("SlideBanner", canvas);
			p.tapToplay = tapToPlay;
			p.Fireworks = new[] { fireworks };
			p.Runs_container_new = Go("Runs_container_new");
		});
	}

	static void Result()
	{
		GameObject canvas = Go("Canvas");
		ButtonHandler bh = Add<ButtonHandler>(Go("ButtonHandler", canvas));
		string level = Application.loadedLevelName;
		Label("ResultText", canvas, level == "WinScene" ? "You Won!" : level == "LostScene" ? "You Lost!" : "Match Drawn!");
		Stars("Stars", canvas, 0, true);
		Btn("Replay", canvas, bh.Replay);
		Btn("MainMenu", canvas, bh.MainMenu);
		bh.m_leaderboard = Btn("LeaderboardBtn", canvas, bh.ShowGloabalLeaderboard);
		Leaderboard(canvas);
	}
}

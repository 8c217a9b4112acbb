// Plain stand-ins for services and a device that are not rebuilt here: Google Mobile Ads, Google Play
// Games, Google Analytics, Flurry and EtceteraAndroid. Each says (logs) what it was asked, as the device
// would show it; ads fill at once, sign-in succeeds for the local player, and an opened interstitial is
// closed by the player at once.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) => this;
			public Builder AddKeyword(string keyword) => this;
			public Builder SetGender(Gender gender) => this;
			public Builder SetBirthday(DateTime birthday) => this;
			public Builder TagForChildDirectedTreatment(bool tag) => this;
			public Builder AddExtra(string key, string value) => this;
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize
	{
		readonly string size;
		AdSize(string size) { this.size = size; }
		public static readonly AdSize Banner = new AdSize("320x50"), Leaderboard = new AdSize("728x90");
		public override string ToString() => size;
	}

	public enum AdPosition { Top }

	public enum Gender { Male }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public abstract class AdView
	{
		protected readonly string unitId;
		public bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		protected AdView(string unitId) { this.unitId = unitId; }

		public void LoadAd(AdRequest request)
		{
			Debug.Log("[ads] " + GetType().Name + " " + unitId + " requested");
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		protected void Open()
		{
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosing?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() { loaded = false; Debug.Log("[ads] " + GetType().Name + " destroyed"); }
	}

	public class BannerView : AdView
	{
		public bool visible = true;
		public BannerView(string unitId, AdSize size, AdPosition position) : base(unitId) { Debug.Log("[ads] banner " + size + " at " + position); }
		public void Show() { visible = true; Debug.Log("[ads] banner shown"); }
		public void Hide() { visible = false; Debug.Log("[ads] banner hidden"); }
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd(string unitId) : base(unitId) { }
		public bool IsLoaded() => loaded;

		public void Show()
		{
			Debug.Log("[ads] interstitial shown; the player closes it");
			loaded = false;
			Open();
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("[Google Play] signed in");
				callback(true);
			}
		}

		public static PlayGamesPlatform Instance;
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly List<string> achievements = new List<string>();
		public ILocalUser localUser { get; } = new LocalUser();

		public static PlayGamesPlatform Activate()
		{
			Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			Debug.Log("[Google Play] score " + score + " reported to " + board);
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!achievements.Contains(achievementID)) achievements.Add(achievementID);
			Debug.Log("[Google Play] achievement " + achievementID + " at " + progress + "%");
			callback(true);
		}

		public void ShowLeaderboardUI(string board) =>
			Debug.Log("[Google Play] leaderboard " + board + ": " + (scores.TryGetValue(board, out long s) ? s.ToString() : "no score yet"));

		public void ShowAchievementsUI() =>
			Debug.Log("[Google Play] achievements: " + (achievements.Count == 0 ? "none yet" : string.Join(", ", achievements)));
	}
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public void LogScreen(string title) => Debug.Log("[analytics] screen " + title);
	public void LogEvent(string category, string action, string label, long value) => Debug.Log("[analytics] event " + category + "/" + action + "/" + label + "/" + value);
	public void LogItem(string transactionId, string name, string sku, string category, double price, long quantity) => Debug.Log("[analytics] item " + name);
	public void LogSocial(string network, string action, string target) => Debug.Log("[analytics] social " + network + "/" + action + "/" + target);
	public void Dispose() => Debug.Log("[analytics] dispatched");
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();
	public void onStartSession(string apiKey) => Debug.Log("[flurry] session started");
	public void logEvent(string eventName) => Debug.Log("[flurry] event " + eventName);
	public void onEndSession() => Debug.Log("[flurry] session ended");
}

public static class EtceteraAndroid
{
	public static void showToast(string text, bool useShortDuration) => Debug.Log("[device] toast: " + text);
	public static void showAlert(string title, string message, string positiveButton, string negativeButton) =>
		Debug.Log("[device] alert: " + title + " " + message + " [" + positiveButton + "] [" + negativeButton + "]");
	public static void shareWithNativeShareIntent(string text, string subject, string chooserTitle, string imagePath) =>
		Debug.Log("[device] share: " + subject + " - " + text + " with " + imagePath);
	public static void showProgressDialog(string title, string message) => Debug.Log("[device] progress: " + title + " - " + message);
	public static void hideProgressDialog() => Debug.Log("[device] progress hidden");
}

// Stand-in for the Unity engine (UnityEngine): the device's facts, the social platform the sign-in
// plug-in fills, and AndroidJavaClass over a plain stand-in for the phone and the game's own Java plug-in.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute { }

	public static class SystemInfo
	{
		/// <summary>Stable for this machine; the setting DEVICE_ID stands for another device.</summary>
		public static string deviceUniqueIdentifier = Environment.GetEnvironmentVariable("DEVICE_ID") ?? Environment.MachineName;
	}

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
	}

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public void Dispose() { }

		/// <summary>The phone: UnityPlayer.currentActivity.</summary>
		public T GetStatic<T>(string field) => (T)(object)(className == "com.unity3d.player.UnityPlayer" && field == "currentActivity" ? new AndroidJavaObject("activity") : null);

		/// <summary>The game's plug-in com.telretix.unityplugin.MainActivity: the user's country, and whether a
		/// package is installed (the setting INSTALLED_PACKAGES lists them; none by default).</summary>
		public T CallStatic<T>(string method, params object[] args)
		{
			object result = method switch
			{
				"getUserCountry" => RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLowerInvariant(),
				"isSystemPackage" => (Environment.GetEnvironmentVariable("INSTALLED_PACKAGES") ?? "").Split(',').Contains((string)args[0]),
				_ => throw new MissingMethodException(className, method)
			};
			return (T)result;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

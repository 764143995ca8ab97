// Stand-in for the Chartboost SDK (ads), a plain replacement: an interstitial shows only once it is
// cached, and a rewarded video always plays to its end.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public static readonly CBLocation HomeScreen = new CBLocation("Home Screen");
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation GameOver = new CBLocation("Game Over");

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		/// <summary>The length of a rewarded video, in seconds.</summary>
		public const double VideoLength = 30;

		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static readonly List<CBLocation> Shown = new List<CBLocation>();

		public static event Action didCompleteRewardedVideo;

		/// <summary>Raised with the seconds watched and the video's length.</summary>
		public static event Action<double, double> didDismissRewardedVideo;

		[ModuleInitializer]
		internal static void Register()
		{
			Host.Resetting += () =>
			{
				cached.Clear();
				Shown.Clear();
				didCompleteRewardedVideo = null;
				didDismissRewardedVideo = null;
			};
		}

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (!cached.Contains(location)) return;
			Shown.Add(location);
			Debug.Log("Chartboost: interstitial at " + location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			Debug.Log("Chartboost: rewarded video at " + location);
			didCompleteRewardedVideo?.Invoke();
			didDismissRewardedVideo?.Invoke(VideoLength, VideoLength);
		}
	}
}

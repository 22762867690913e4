// Stand-ins for the ad networks: Unity Ads (UnityEngine.Advertisements), AdMob (AdmobVNTIS,
// AdmobVNTIS_Interstitial) and StartApp (StartApp.StartAppWrapper). No ad is fetched or shown:
// each call is logged, and the host says how a video ends (Advertisement.nextResult).
using System;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true, allowPrecache;
		public static ShowResult nextResult = ShowResult.Finished;
		static bool iniciado;

		public static void Initialize (string gameId, bool testMode) { iniciado = true; Engine.Record ("Unity Ads initialised " + gameId); }

		public static bool isReady (string zoneId)
		{
			return isSupported && iniciado && Application.internetReachability != NetworkReachability.NotReachable;
		}

		public static void Show (string zoneId, ShowOptions options)
		{
			Engine.Record ("Unity Ads video " + zoneId + ": " + nextResult);
			// Runs the callback at once with nextResult and ignores options.pause; the real Unity
			// Ads reports the result only after the video ends.
			options.resultCallback (nextResult);
		}
	}
}

public static class AdmobVNTIS
{
	public static void _showBanner () { Engine.Record ("AdMob banner shown"); }
	public static void _hideBanner () { Engine.Record ("AdMob banner hidden"); }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public static bool _isAdLoaded () { return Application.internetReachability != NetworkReachability.NotReachable; }
	public static void _showInterstitialImmediately () { Engine.Record ("AdMob interstitial shown"); }
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public enum AdMode { AUTOMATIC, REWARDED_VIDEO }

		static AdMode? carregado;

		public static void init () { }
		public static void loadAd () { loadAd (AdMode.AUTOMATIC); }
		public static void loadAd (AdMode mode) { carregado = mode; }

		public static void showAd ()
		{
			if (carregado == null) return;
			Engine.Record ("StartApp ad shown: " + carregado);
			carregado = null;
		}

		public static bool onBackPressed (string gameObjectName)
		{
			if (carregado == null) return false;
			showAd ();
			return true;
		}
	}
}

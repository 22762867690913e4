/*
 * Drives the ad flow through the shop, matches and the back key, and reads the results from
 * Engine.log and the ad counters. Each shop opening brings a banner and the Unity Ads start-up,
 * and an interstitial follows from the second opening on. StartApp fills in when offline or when
 * Unity Ads has no video, and a rewarded video unlocks its item only when it finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AnunciosTests : Cena
{
	Loja Abre ()
	{
		var loja = Cenas.Loja ("Loja");
		// Callers assert right after this frame, which lets the opened shop run first.
		Engine.Frame ();
		return loja;
	}

	static void AssisteVideo (Loja loja)
	{
		loja.TelaVideo.transform.FindChild ("Assistir").GetComponent<Button> ().onClick.Invoke ();
		// The unlock and any follow-up ad are checked only after these two frames.
		Engine.Frames (2);
	}

	[Fact]
	public void BannerEIntersticialNaSegundaVisita ()
	{
		Abre ();
		// GetRange also compares order, so the banner entry must come before the Unity Ads
		// start-up entry.
		Assert.Equal (new[] { "AdMob banner shown", "Unity Ads initialised YOUR_UNITY_ADS_GAME_ID" }, Engine.log.GetRange (0, 2));
		Assert.DoesNotContain ("AdMob interstitial shown", Engine.log);
		Abre ();
		Assert.Contains ("AdMob interstitial shown", Engine.log);
		// Cena sets this counter to 2, and after the second opening it reads 1.
		Assert.Equal (1, AdvertisementManager.CounterForInterstitial);

		Application.internetReachability = NetworkReachability.NotReachable;
		Cenas.Partida ("Festival", 0, 60, 5, 3);
		Engine.Frame ();
		Assert.Contains ("StartApp ad shown: AUTOMATIC", Engine.log);
		// Starting the Festival offline shows the StartApp ad but leaves the interstitial counter
		// at 1.
		Assert.Equal (1, AdvertisementManager.CounterForInterstitial);
		Engine.log.Clear ();
		Cenas.Partida ("Fase1", 0, 60, 5, 3);//fora da Loja e do Festival, sem intersticial
		Engine.Frame ();
		Assert.DoesNotContain ("StartApp ad shown: AUTOMATIC", Engine.log);
	}

	[Fact]
	public void VideoPremiado ()
	{
		var loja = Abre ();
		// A skipped video leaves the item locked and shows no interstitial; only Finished unlocks
		// it and brings the interstitial.
		Advertisement.nextResult = ShowResult.Skipped;
		loja.BuyItem ("01030");
		AssisteVideo (loja);
		Assert.Equal (0, PlayerPrefs.GetInt ("_Pipa01"));
		Assert.DoesNotContain ("AdMob interstitial shown", Engine.log);

		Advertisement.nextResult = ShowResult.Finished;
		AssisteVideo (loja);
		Assert.Equal (1, PlayerPrefs.GetInt ("_Pipa01"));
		Assert.Contains ("AdMob interstitial shown", Engine.log);

		Advertisement.isSupported = false;//a Unity Ads nao tem video
		loja = Abre ();
		loja.BuyItem ("02050");
		Engine.log.Clear ();
		AssisteVideo (loja);
		Assert.StartsWith ("StartApp ad shown", Engine.log [0]);
		Assert.Equal (1, PlayerPrefs.GetInt ("_Carr02"));
	}

	[Fact]
	public void VideosContados ()
	{
		// With 3 left, counting 2 shows no video and counting 1 more does; the counter then reads
		// 5.
		AdvertisementManager.counterForAds = 3;
		AdvertisementManager.UnityAdsCount (2);
		Assert.DoesNotContain ("Unity Ads video defaultZone: Finished", Engine.log);
		AdvertisementManager.UnityAdsCount (1);
		Assert.Contains ("Unity Ads video defaultZone: Finished", Engine.log);
		Assert.Equal (5, AdvertisementManager.counterForAds);

		Engine.log.Clear ();
		AdvertisementManager.counterForAds = 1;
		Abre ();
		Assert.Contains ("Unity Ads video defaultZone: Finished", Engine.log);
		Assert.Equal (5, AdvertisementManager.counterForAds);
	}

	[Fact]
	public void BotaoDeVideoBannerEIntersticial ()
	{
		Abre ();
		var ads = Cenas.Anuncios;
		Assert.True (ads.TemPropaganda.interactable);
		Application.internetReachability = NetworkReachability.NotReachable;
		Engine.Frame ();
		Assert.False (ads.TemPropaganda.interactable);

		Engine.log.Clear ();
		AdvertisementManager.ShowBanner = true;
		Engine.Frames (2);
		Assert.Equal (new[] { "AdMob banner shown" }, Engine.log);
		// Offline, the interstitial falls back to StartApp and sets Loja._openItem.
		ads.showInterstitial ();
		Assert.Contains ("StartApp ad shown: AUTOMATIC", Engine.log);
		Assert.True (Loja._openItem);
	}

	[Fact]
	public void TeclaVoltar ()
	{
		Abre ();
		// The first Escape in the shop shows an ad and keeps the game running; only the second one
		// quits.
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.Contains ("StartApp ad shown: AUTOMATIC", Engine.log);
		Assert.False (Engine.quit);
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Assert.True (Engine.quit);
	}
}

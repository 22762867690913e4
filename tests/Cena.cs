using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts keep static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a new device: nothing saved, online, time running, nothing pending.
/// </summary>
public abstract class Cena
{
	protected Cena ()
	{
		PlayerPrefs.DeleteAll ();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Advertisement.isSupported = true;
		Advertisement.nextResult = ShowResult.Finished;
		Engine.quit = false;
		Engine.log.Clear ();
		Time.timeScale = 1;
		Loja._openItem = false;
		AdvertisementManager.addGold = false;
		AdvertisementManager.counterForAds = AdvertisementManager.CounterReset;
		AdvertisementManager.CounterForInterstitial = 2;
		inGameManager.PodeInstanciar = false;
	}

	protected static void Clica (InventoryButton b)
	{
		b.Y_ButtonEvent.onClick.Invoke ();
	}
}

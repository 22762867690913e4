/*
 * Loads a StartApp ad on start, and on Escape quits the app unless StartAppWrapper.onBackPressed
 * returns true.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {
	
	void Start ()
	{       
		StartApp.StartAppWrapper.loadAd( );
	}

	void Update()
	{
		if (Input.GetKeyUp(KeyCode.Escape) && !StartApp.StartAppWrapper.onBackPressed(gameObject.name))
		{
			exit();
		}
	}

	void exit()
	{
		Application.Quit();
	}
	
	
}

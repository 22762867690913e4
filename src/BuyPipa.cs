using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button beside the kite: its sprites and its click event.
/// </summary>
[System.Serializable]
public class BuyPipa {
	public Sprite Background, ColecaoItem, Raridade;
	public Button.ButtonClickedEvent b_event = new Button.ButtonClickedEvent ();
}

using System;
using UnityEngine;

// Plays a session on the stand-in engine: the shop, a festival match, then the back key.
Console.WriteLine ("== Shop (level Loja)");
var loja = Cenas.Loja ("Loja");
// Three frames let the scripts run Awake, Start and their updates before the buttons are read.
Engine.Frames (3);
for (int tipo = 0; tipo < 6; tipo++)
	for (int c = 0; c < 2; c++)
		for (int i = 0; i < 3; i++) {
			var item = Cenas.Item (loja, tipo, c, i);
			var b = Cenas.Botao (loja, tipo, c, i);
			// A visible badge prints its text, or free when the badge's text is hidden.
			Console.WriteLine ("  " + item.ItemName [0] + ": " + item.Preco_Dinheiro + " money, " + item.Preco_Ouro + " gold"
				+ (b.Desconto.activeSelf ? (b.DescontoText.gameObject.activeSelf ? " " + b.DescontoText.text : " free") : "")
				+ (b.ButtonBuy.activeSelf ? "" : ", no buy button"));
		}

Console.WriteLine ("== Click the locked kite 01030");
// Category 3, collection 0, item 1 is the kite with code 01030.
Cenas.Botao (loja, 3, 0, 1).Y_ButtonEvent.onClick.Invoke ();
Console.WriteLine ("  video screen open: " + loja.TelaVideo.activeSelf);
Console.WriteLine ("== Click the video button");
// The video result comes from Advertisement.nextResult, which is Finished unless the host changes
// it.
loja.TelaVideo.transform.FindChild ("Assistir").GetComponent<UnityEngine.UI.Button> ().onClick.Invoke ();
Engine.Frames (2);
Console.WriteLine ("  _Pipa01 = " + PlayerPrefs.GetInt ("_Pipa01") + ", lock shown: " + Cenas.Botao (loja, 3, 0, 1).transform.FindChild ("Image").gameObject.activeSelf);
Console.WriteLine ("== Click the kite 01030 again");
Cenas.Botao (loja, 3, 0, 1).Y_ButtonEvent.onClick.Invoke ();
Console.WriteLine ("  equipped: saved colecaoPipaIndex " + PlayerPrefs.GetInt ("colecaoPipaIndex") + ", colecaoPipaId " + PlayerPrefs.GetInt ("colecaoPipaId"));

Console.WriteLine ("== Festival match");
var jogo = Cenas.Partida ("Festival", 0, 5, 99, 5);
Engine.Frames (2);
jogo.LiberaGame ();
jogo.StartPartida ();
// The loop stops after 300 frames or as soon as the festival end screen appears.
for (int f = 0; f < 300 && !jogo.FimDeJogo_Festival.activeSelf; f++) {
	// Every tenth frame, and only while Time.timeScale is above zero.
	if (f % 10 == 0 && Time.timeScale > 0) {
		// What the kites' own scripts would do: bring in a rival, count a cut, a block and the money.
		inGameManager.PodeInstanciar = true;
		inGameManager.Cortes++;
		inGameManager.Aparado++;
		inGameManager.DinheiroObtido += 10;
	}
	Engine.Frame ();
}
Console.WriteLine ("  rivals in: " + jogo.LocalInimigos.transform.childCount + ", end screen: " + jogo.FimDeJogo_Festival.activeSelf
	+ ", cut " + jogo.FimDeJogoCortou.text + ", blocked " + jogo.FimDeJogoAparou.text);
Console.WriteLine ("  money " + PlayerPrefs.GetInt ("dinheiro_DINHEIRO") + ", record cuts " + PlayerPrefs.GetInt ("Cortados") + ", time scale " + Time.timeScale);

Console.WriteLine ("== Back key, twice");
// A pressed key counts for the next frame only, so each Escape needs its own Frame call.
Engine.Press (KeyCode.Escape);
Engine.Frame ();
Console.WriteLine ("  quit: " + Engine.quit);
Engine.Press (KeyCode.Escape);
Engine.Frame ();
Console.WriteLine ("  quit: " + Engine.quit);
// Counts every Engine.Record call since the run began.
Console.WriteLine ("== What the stand-ins logged: " + Engine.log.Count + " calls");
return 0;

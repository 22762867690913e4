/*
 * Starts matches through Cenas.Partida with a level, mode, time, goal, rival count and an optional
 * active value. It checks their setup, timer, enemy copies, end screens and what they save. Comeca
 * opens a match, runs one frame, then calls LiberaGame and StartPartida in that order, because the
 * clock only runs after StartPartida. Tests set the static inGameManager counters directly to play
 * out wins, losses and scores, and JogaAte runs frames until an end screen shows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartidaTests : Cena
{
	inGameManager Comeca (string nivel, int modo, int tempo, int objetivo, int pipas, int active = 0)
	{
		var jogo = Cenas.Partida (nivel, modo, tempo, objetivo, pipas, active);
		Engine.Frame ();
		jogo.LiberaGame ();
		jogo.StartPartida ();
		return jogo;
	}

	static void JogaAte (Func<bool> fim)
	{
		// The loop stops after 500 frames even if the condition never turns true, so a missing end
		// screen fails at the next assert instead of hanging.
		for (int i = 0; i < 500 && !fim (); i++) Engine.Frame ();
	}

	[Fact]
	public void ConfiguraAPartida ()
	{
		var jogo = Cenas.Partida ("Fase1", 3, 60, 5, 2);
		// The rivals are read before the frame; mode 3 uses Inimigos and activates as many as the
		// rival count, here 2.
		var rivais = jogo.Inimigos.ToArray ();
		Engine.Frame ();
		Assert.Equal ("60 Segundos", jogo.TempoTextHud.text);
		Assert.Equal ("Eaí Pipeiro Zé! Boa sorte!", jogo.TextoBoasVindas.text);
		Assert.Equal ("Cortar: 5 Pipas", jogo.TextoDerrotar.text);
		Assert.Equal ("Competidores: 2", jogo.TextoCompetidores.text);
		Assert.Equal (2, Array.FindAll (rivais, r => r.activeSelf).Length);

		jogo = Cenas.Partida ("Fase1", 2, 60, 5, 3);
		// Mode 2 uses InimigosCampeonato, shows "--" for the time and hides the competitors text.
		rivais = jogo.InimigosCampeonato.ToArray ();
		Engine.Frame ();
		Assert.Equal ("Zé Você deve cortar todas as pipas", jogo.TextoBoasVindas.text);
		Assert.Equal ("--", jogo.TempoTextHud.text);
		Assert.False (jogo.TextoCompetidores.gameObject.activeSelf);
		Assert.Equal (3, Array.FindAll (rivais, r => r.activeSelf).Length);

		// As many as the list holds: every rival, the last one included.
		foreach (var modo in new[] { 2, 3 }) {
			jogo = Cenas.Partida ("Fase1", modo, 60, 5, 6);
			rivais = (modo == 2 ? jogo.InimigosCampeonato : jogo.Inimigos).ToArray ();
			Engine.Frame ();
			Assert.All (rivais, r => Assert.True (r.activeSelf));
		}

		// With Level 3 and active 999, the Festival opens on the second start screen with goal "6"
		// and level "3".
		PlayerPrefs.SetInt ("Level", 3);
		jogo = Cenas.Partida ("Festival", 0, 60, 5, 3, 999);
		Engine.Frame ();
		Assert.True (jogo.StartScreen [1].activeSelf && !jogo.StartScreen [0].activeSelf);
		Assert.Equal ("6", jogo.Objetivo_Text.text);
		Assert.Equal ("3", jogo.Nivel_Text.text);
	}

	[Fact]
	public void LiberaEComecaAPartida ()
	{
		var jogo = Cenas.Partida ("Festival", 0, 60, 5, 3);
		// Even with time stopped, LiberaGame hides HudComeco, but the clock stays at 60 until
		// StartPartida.
		Time.timeScale = 0;
		Engine.Frames (5);
		jogo.LiberaGame ();
		Engine.Frames (5);
		Assert.False (jogo.HudComeco.activeSelf);
		Assert.Equal (60, jogo.Tempo);
		jogo.StartPartida ();
		Engine.Frames (10);
		// Ten frames after StartPartida the clock reads 59 within 0.01, and its text shows "59".
		Assert.Equal (59, jogo.Tempo, 0.01);
		Assert.Equal ("59", jogo.TempoText.text);
		// The R key sets the time scale to 20.
		Engine.Press (KeyCode.R);
		Engine.Frame ();
		Assert.Equal (20, Time.timeScale);

		// The next match waits for its own StartPartida.
		jogo = Cenas.Partida ("Festival", 0, 60, 5, 3);
		Engine.Frame ();
		jogo.LiberaGame ();
		Engine.Frames (20);
		Assert.Equal (60, jogo.Tempo);
	}

	[Fact]
	public void TrazUmaPipaInimiga ()
	{
		var jogo = Comeca ("Festival", 0, 60, 5, 3);
		// Turning PodeInstanciar on makes the next frame copy an enemy under LocalInimigos.
		inGameManager.PodeInstanciar = true;
		Engine.Frame ();
		var copia = jogo.LocalInimigos.transform.GetChild (0);
		var pipa = copia.FindChild ("PipaInimigo 2");
		// The copy's line is white, while the original enemy's line is not.
		Assert.Equal (Color.white, pipa.FindChild ("Collider").GetComponent<LineRenderer> ().startColor);
		Assert.NotEqual (Color.white, jogo.Enemys [0].transform.GetChild (0).FindChild ("Collider").GetComponent<LineRenderer> ().startColor);
		Assert.NotNull (pipa.FindChild ("Rabiola 2"));
		Engine.Frames (5);
		// After five frames the rabiola has moved from the kite to the copy's root.
		Assert.Null (pipa.FindChild ("Rabiola 2"));
		Assert.NotNull (copia.FindChild ("Rabiola 2"));
		// The 5 key adds a second copy.
		Engine.Press (KeyCode.Alpha5);
		Engine.Frame ();
		Assert.Equal (2, jogo.LocalInimigos.transform.childCount);
	}

	[Fact]
	public void VenceEGuardaODinheiro ()
	{
		PlayerPrefs.SetInt ("dinheiro_DINHEIRO", 100);
		var jogo = Comeca ("Fase1", 3, 60, 2, 2);
		// With the goal of 2 reached by 2 cuts and 2 aparados, the next frame saves GameID2 as 1
		// and 3 stars in Achive1.
		inGameManager.Cortes = 2;
		inGameManager.QuantidadeAparado = 2;
		inGameManager.DinheiroObtido = 50;
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("GameID2"));
		Assert.Equal (3, PlayerPrefs.GetInt ("Achive1"));
		// The end screen stays hidden for 19 more frames and shows 2 frames later, with money 100
		// + 50 = 150 and time stopped.
		Engine.Frames (19);
		Assert.False (jogo.FimDeJogo.activeSelf);
		Engine.Frames (2);
		Assert.True (jogo.FimDeJogo.activeSelf);
		Assert.Equal (new[] { "2", "2", "+50", "150" }, new[] { jogo.CortadosText.text, jogo.AparedosText.text, jogo.DinheiroObtidoText.text, jogo.currentMoney.text });
		Assert.All (jogo.AchievsEnd, e => Assert.Equal (jogo.YellowStar, e.GetComponent<Image> ().sprite));
		Assert.Equal (0, Time.timeScale);
		Engine.Frames (5);
		// The saved 150 carries over to the next match.
		jogo = Cenas.Partida ("Fase1", 3, 60, 2, 2);
		Engine.Frame ();
		Assert.Equal (150, jogo.Dinheiro);
	}

	[Fact]
	public void EstrelasPelasRegrasDoUpdate ()
	{
		// With one cut meeting the goal of 1, aparados of 2, 1 or 0 give 3, 2 or 1 stars, and the
		// same count is saved and shown.
		foreach (var (aparados, estrelas) in new[] { (2, 3), (1, 2), (0, 1) }) {
			PlayerPrefs.DeleteAll ();
			var jogo = Comeca ("Fase1", 3, 2, 1, 2);
			inGameManager.Cortes = 1;
			inGameManager.QuantidadeAparado = aparados;
			JogaAte (() => jogo.FimDeJogo.activeSelf);
			Assert.Equal (estrelas, PlayerPrefs.GetInt ("Achive1"));
			Assert.Equal (estrelas, Array.FindAll (jogo.AchievsEnd, e => e.GetComponent<Image> ().sprite == jogo.YellowStar).Length);
		}
		// End screens leave the time scale at 0, so it is restored before the next match.
		Time.timeScale = 1;
		var campeonato = Comeca ("Fase1", 2, 60, 9, 2);
		// In mode 2, setting Morri to 2 saves GameID22 as 1 and 2 stars in Achive21.
		inGameManager.Morri = 2;
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("GameID22"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Achive21"));
	}

	[Fact]
	public void PerdeOuAcabaOTempo ()
	{
		PlayerPrefs.SetInt ("AvaliacaoCorte", 10);
		PlayerPrefs.SetInt ("dinheiro_DINHEIRO", 5);
		var jogo = Comeca ("Festival", 0, 2, 99, 5);
		inGameManager.Cortes = 7;
		inGameManager.Aparado = 3;
		inGameManager.DinheiroObtido = 40;
		JogaAte (() => jogo.FimDeJogo_Festival.activeSelf);
		Engine.Frames (40);
		// Some totals add to the stored ones: AvaliacaoCorte is 10 + 7 = 17 and money is 5 + 40 =
		// 45, while Cortados, Aparados and AvaliacaoAparou take this match's 7, 3 and 3.
		Assert.Equal (new[] { 7, 3, 17, 3, 45 }, Array.ConvertAll (new[] { "Cortados", "Aparados", "AvaliacaoCorte", "AvaliacaoAparou", "dinheiro_DINHEIRO" }, PlayerPrefs.GetInt));
		Assert.Equal ("7", jogo.FimDeJogoCortou.text);
		Assert.Contains ("Social ReportScore 7 Festival_NORMAL", Engine.log);
		Assert.Contains ("Social ReportProgress Cortador_10 7", Engine.log);
		Assert.False (jogo.FimDeJogo.activeSelf);
		Assert.Equal (0, Time.timeScale);

		jogo = Comeca ("Fase1", 3, 2, 5, 2);
		// When time runs out short of the goal, mode 3 shows the lost screen, while mode 1 shows
		// FimDeJogo.
		JogaAte (() => jogo.FimDeJogo_Perdeu.activeSelf);
		Assert.True (jogo.FimDeJogo_Perdeu.activeSelf);
		jogo = Comeca ("Fase1", 1, 2, 5, 2);
		JogaAte (() => jogo.FimDeJogo.activeSelf);
		Assert.True (jogo.FimDeJogo.activeSelf);
	}

	[Fact]
	public void TrofeusENivel ()
	{
		Comeca ("Festival", 0, 60, 999, 5);
		// 75 cuts earn trophies 1 and 2 but not 3; the W key then grants trophy 3.
		inGameManager.Cortes = 75;
		Engine.Frame ();
		Assert.Equal (new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt ("Trofeu1"), PlayerPrefs.GetInt ("Trofeu2"), PlayerPrefs.GetInt ("Trofeu3") });
		Engine.Press (KeyCode.W);
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("Trofeu3"));

		PlayerPrefs.SetInt ("Level", 2);
		// Finishing a Festival with Level 2 and active 999 raises Level to 3, sets Active to 19149
		// and reports the new level.
		var jogo = Comeca ("Festival", 0, 2, 99, 5, 999);
		inGameManager.Cortes = 4;
		JogaAte (() => jogo.FimDeJogo_Festival.activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (19149, jogo.Active);
		Assert.Contains ("Social ReportScore 3 LeaderBoard_Level", Engine.log);
	}

	[Fact]
	public void SomESaida ()
	{
		var jogo = Comeca ("Festival", 0, 60, 5, 3);
		// Sound 1 plays the Aparo clip, and endGame loads the Flat scene.
		jogo.PlaySound (1);
		Assert.Contains ("AudioSource.PlayOneShot Aparo", Engine.log);
		jogo.endGame ();
		Assert.Equal ("Flat", Application.loadedLevelName);
	}
}

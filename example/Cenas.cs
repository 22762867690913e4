/*
 * Plays the engine's loading role for the example: each public builder loads a level, creates
 * GameObjects with the components the scripts expect, fills their public fields and returns the
 * scene's main script. Loja wires the shop or inventory and builds two collections of three items
 * for each of six categories through Colecoes, using the private Botao as the button template. The
 * public Botao and Item find a category's button or item again by category, collection and item
 * index, so they rely on the order Colecoes built. Partida writes the match settings to
 * PlayerPrefs before loading, and both builders end with Servicos.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: builds each scene as the engine loads it, creating the objects and setting
/// what the Inspector would. Art is blank.
/// </summary>
public static class Cenas
{
	/// <summary>
	/// Indexed by category number (0 paper to 5 reel); the same order is used by the category
	/// arrays in Botao and Item. Nomes also supplies the first entry of each item's ItemName and
	/// NomesEn the second.
	/// </summary>
	static readonly string[] Nomes = { "Papel", "Linha", "Rabiola", "Pipa", "Ornamento", "Carretilha" };
	static readonly string[] NomesEn = { "Paper", "Line", "Tail", "Kite", "Ornament", "Reel" };

	/// <summary>
	/// Every object gets a RectTransform and starts at the root unless a parent is given; passing
	/// ativo false creates it inactive.
	/// </summary>
	static GameObject Novo (string nome, Transform pai = null, bool ativo = true)
	{
		var go = new GameObject (nome, typeof(RectTransform));
		go.transform.SetParent (pai);
		go.SetActive (ativo);
		return go;
	}

	/// <summary>
	/// Creates a fresh object for each call and returns only the added component; reach the object
	/// through its gameObject.
	/// </summary>
	static T Com<T> (string nome, Transform pai = null, bool ativo = true) where T : Component
	{
		return Novo (nome, pai, ativo).AddComponent<T> ();
	}

	/// <summary>
	/// Creates n root objects named nome0 to nome(n-1), for example Nivel0, Nivel1 and Nivel2.
	/// </summary>
	static GameObject[] Varios (string nome, int n, bool ativo = true)
	{
		var r = new GameObject[n];
		for (int i = 0; i < n; i++) r [i] = Novo (nome + i, null, ativo);
		return r;
	}

	/// <summary>
	/// The shop (level "Loja") or the inventory (level "Inventario"). Each category has two
	/// collections of three items: 0 default, 1 promotional (-15%), 2 free in papers and ornaments.
	/// </summary>
	public static Loja Loja (string nivel)
	{
		// Loading comes first because it drops every object that already exists from the frame
		// loop, so only the objects created below belong to the new scene.
		Application.LoadLevel (nivel);
		// Set before any frame runs, so the scripts already see which screen opened when they
		// first run.
		Inventario.currentScene = nivel;
		var loja = Com<Loja> ("Loja");
		var inv = Com<Inventario> ("Inventario");
		inv.lineRenderer = Com<LineRenderer> ("Linha");
		inv.main_Material_Linha = new Material ();
		// Two texture collections each for paper and line, each holding three textures, for
		// example Papel00, Papel01 and Papel02.
		for (int c = 0; c < 2; c++) {
			inv.ColecoesPapeis.Add (new ColecaoTexturas { Colecoes = Texturas ("Papel" + c) });
			inv.ColecoesLinha.Add (new ColecaoTexturas { Colecoes = Texturas ("Linha" + c) });
		}
		var ui = Com<UiManager> ("UiManager");
		ui.nomeItem = Com<Text> ("NomeItem");
		// A single text whose entry 0 is Portuguese and entry 1 is English, the same order as
		// ItemName.
		ui.idiomaManager = new[] { new IdiomaTexto { Idioma = new[] { "Você equipou:", "You equipped:" } } };
		loja.uiManagerAcess = ui;
		loja.inventoryAcess = inv;
		loja.upgradeAcess = Com<Upgrades> ("Upgrades");
		// Three level marks for Upgrades.CheckUpgrades: a saved level of 2 turns on marks 0 and 1.
		loja.upgradeAcess.Niveis = Varios ("Nivel", 3);
		loja.managerAcess = Com<GameManager> ("GameManager");
		loja.theButton = Botao ("Botao");
		loja.theButtonAlternativo = Botao ("BotaoAlternativo");
		// The three numbers are the category, then how many extra children precede the buttons in
		// collection 0 and in collection 1. For example, tails (2, 1, 0) get one extra child in
		// collection 0 and none in collection 1. Each call also appends two ConfiguracaoLoja
		// entries to the given item list.
		loja.Parent_Papeis = Colecoes (loja, 0, 0, 0, loja.LojaItem);
		loja.Parent_Linhas = Colecoes (loja, 1, 1, 1, loja.LojaItemLinhas);
		loja.Parent_Rabiolas = Colecoes (loja, 2, 1, 0, loja.LojaItemRabiolas);
		loja.Parent_Pipas = Colecoes (loja, 3, 0, 0, loja.LojaItemPipas);
		loja.Parent_Ornamento = Colecoes (loja, 4, 2, 0, loja.LojaItemOrnamentos);
		loja.Parent_Carretilhas = Colecoes (loja, 5, 1, 1, loja.LojaItemCarretilhas);
		// Twenty-seven plain root objects, Outros0 to Outros26.
		loja.Parent_Outros = new Transform[27];
		for (int i = 0; i < 27; i++) loja.Parent_Outros [i] = Novo ("Outros" + i).transform;
		loja.Mostruario = Varios ("Mostruario", 4);
		// The first ornament button's event calls ActiveOrnamento(true) and the second calls
		// SaveInfo.
		loja.MakeOrnamentos = new List<BuyPipa> { new BuyPipa (), new BuyPipa () };
		loja.MakeOrnamentos [0].b_event.AddListener (() => loja.ActiveOrnamento (true));
		loja.MakeOrnamentos [1].b_event.AddListener (loja.SaveInfo);
		loja.ParenteUniversal = new[] { Novo ("BotoesOrnamento").transform };
		// Starts inactive, like TelaVideo and TelaDeConexao below.
		loja.OrnamentoSuperior = Novo ("OrnamentoSuperior", null, false);
		loja.StoreKiteMaterial = new Material ();
		loja.PipaLoja = Novo ("PipaLoja");
		loja.sceneAnimator = loja.PipaLoja.AddComponent<Animator> ();
		loja.sceneRotation = loja.PipaLoja.AddComponent<Rotation> ();
		// A disabled Rotation gets neither Start nor Update from the frame loop until it is
		// enabled.
		loja.sceneRotation.enabled = false;
		loja.SceneHUDInventory = Novo ("HUDInventario");
		loja.SceneHUDLoja = Novo ("HUDLoja");
		loja.RemoveInventory = Varios ("RemoveInventory", 2);
		loja.localLinhaLoja = Novo ("LinhaLoja");
		// Index 0 is the money button and index 1 the gold button.
		loja.botoesDeCompra = new[] { Com<Button> ("Dinheiro"), Com<Button> ("Ouro") };
		loja.ButtonRabiola = Novo ("BotaoRabiola");
		loja.ButtonLinha = Novo ("BotaoLinha");
		loja.ButtonCarretilha = Novo ("BotaoCarretilha");
		loja.ButtonOrnamento = Varios ("BotaoOrnamento", 2);
		loja.TelaVideo = Novo ("TelaVideo", null, false);
		loja.TelaDeConexão = Novo ("TelaDeConexao", null, false);
		// Named like each item's ImagemAlternativa, but it is a separate Sprite object.
		loja.isFreeImage = new Sprite { name = "Gratis" };
		var ads = Servicos ();
		ads.inventoryAcess = inv;
		ads.uiManagerAcess = ui;
		// Assistir is made a child of TelaVideo so that FindChild can locate it there. Clicking it
		// calls ReturnADS(1) on the manager that Servicos just made.
		Com<Button> ("Assistir", loja.TelaVideo.transform).onClick.AddListener (() => ads.ReturnADS (1));
		return loja;
	}

	static Texture[] Texturas (string nome)
	{
		// Three textures named nome followed by 0, 1 and 2.
		return new[] { new Texture { name = nome + "0" }, new Texture { name = nome + "1" }, new Texture { name = nome + "2" } };
	}

	// A button prefab: InventoryButton, its images, the discount badge, the buy button and the
	// lock, the child "Image".
	static GameObject Botao (string nome)
	{
		// Builds one button: the Image child comes first, the discount badge starts inactive and
		// holds the Texto child, and the Comprar object starts active.
		var go = Novo (nome);
		var b = go.AddComponent<InventoryButton> ();
		b.Y_ButtonEvent = go.AddComponent<Button> ();
		Com<Image> ("Image", go.transform);
		b.Y_Item_image = Com<Image> ("Icone", go.transform);
		b.Y_Raridade = Com<Image> ("Raridade", go.transform);
		b.Y_Colecao = Com<Image> ("Colecao", go.transform);
		b.Desconto = Com<Image> ("Desconto", go.transform, false).gameObject;
		b.DescontoText = Com<Text> ("Texto", b.Desconto.transform);
		b.ButtonBuy = Novo ("Comprar", go.transform);
		return go;
	}

	// Two collections of a category; each holds a container, child 0, with the extra children that
	// come before the buttons.
	static Transform[] Colecoes (Loja loja, int tipo, int extras0, int extras1, List<ConfiguracaoLoja> itens)
	{
		// Only collection 0's parent starts active; collection 1's is created inactive.
		var pais = new Transform[2];
		for (int c = 0; c < 2; c++) {
			pais [c] = Novo (Nomes [tipo] + c, null, c == 0).transform;
			// The container is each parent's child 0, which the public Botao reads with
			// GetChild(0).
			var conteudo = Novo ("Conteudo", pais [c]).transform;
			for (int e = 0; e < (c == 0 ? extras0 : extras1); e++) Novo ("Extra" + e, conteudo);
			var colecao = new ConfiguracaoLoja ();
			for (int i = 0; i < 3; i++) {
				// The code is 0, then item, collection, category and 0. For example, item 1 of
				// collection 0 of kites (3) gives 01030. Each part is a single digit because i and
				// c are below 3 and tipo is below 6.
				string codigo = "0" + i + c + tipo + "0";
				// Item 0 is the default and item 1 is promotional at 15% off. Item 2 is free only
				// in papers (0) and ornaments (4). Every item costs 99 money and 20 gold.
				var item = new ItemLoja {
					ItemSprite = new Sprite { name = codigo }, ImagemAlternativa = new Sprite { name = "Gratis" },
					isDefault = i == 0, Promocional = i == 1, Desconto = 15, isFree = i == 2 && (tipo == 0 || tipo == 4),
					Preco_Dinheiro = 99, Preco_Ouro = 20, ItemName = new[] { Nomes [tipo] + " " + c + i, NomesEn [tipo] + " " + c + i }
				};
				// codigo is declared inside the loop, so each item's event captures its own code.
				item.itemEvent.AddListener (() => loja.BuyItem (codigo));
				colecao.Item.Add (item);
			}
			// Collection c is appended at list index c, which matches pais[c].
			itens.Add (colecao);
		}
		return pais;
	}

	/// <summary>
	/// The button built for item i of collection c of a category (its code's fourth digit).
	/// </summary>
	public static InventoryButton Botao (Loja loja, int tipo, int c, int i)
	{
		// The category index picks the same array order as Nomes.
		var pais = new[] { loja.Parent_Papeis, loja.Parent_Linhas, loja.Parent_Rabiolas, loja.Parent_Pipas, loja.Parent_Ornamento, loja.Parent_Carretilhas } [tipo];
		var conteudo = pais [c].GetChild (0);
		// Counts from the end, so the extra children in front do not shift the buttons, as long as
		// the three buttons are the container's last children. For example, with one extra child
		// and three buttons childCount is 4, so item 0 is child 1 and item 2 is child 3.
		return conteudo.GetChild (conteudo.childCount - 3 + i).GetComponent<InventoryButton> ();
	}

	public static ItemLoja Item (Loja loja, int tipo, int c, int i)
	{
		// Same category order as in Botao; c picks the collection and i the item.
		return new[] { loja.LojaItem, loja.LojaItemLinhas, loja.LojaItemRabiolas, loja.LojaItemPipas, loja.LojaItemOrnamentos, loja.LojaItemCarretilhas } [tipo] [c].Item [i];
	}

	/// <summary>
	/// Overwritten by every Servicos call, so it holds the manager of the scene built most
	/// recently.
	/// </summary>
	public static AdvertisementManager Anuncios;//o da ultima cena

	// The ads, the back key and the sign-in, present in every scene.
	static AdvertisementManager Servicos ()
	{
		var ads = Anuncios = Com<AdvertisementManager> ("AdvertisementManager");
		ads.TemPropaganda = Com<Button> ("TemPropaganda");
		ads.admob_InterstitialAcess = Com<AdmobVNTIS_Interstitial> ("AdmobInterstitial");
		// These two only need to exist; GoogleScript signs in when it starts.
		Com<StartAppBackPlugin> ("StartAppBackPlugin");
		Com<GoogleScript> ("GoogleScript");
		return ads;
	}

	/// <summary>
	/// A match: the menu's settings written to PlayerPrefs first, as it would. Level "Festival" for
	/// the festival (mode 0). Active 999 is level mode.
	/// </summary>
	public static inGameManager Partida (string nivel, int modo, int tempo, int objetivo, int pipas, int active = 0)
	{
		// Written before the level loads and before inGameManager exists, so the values are in
		// place when the match's scripts first run. TeraTempo, GameID and Sky are fixed values.
		PlayerPrefs.SetInt ("GameMode", modo);
		PlayerPrefs.SetInt ("Tempo", tempo);
		PlayerPrefs.SetInt ("TeraTempo", 0);
		PlayerPrefs.SetInt ("Objetivo", objetivo);
		PlayerPrefs.SetInt ("QuantidadeDePipas", pipas);
		PlayerPrefs.SetInt ("GameID", 1);
		PlayerPrefs.SetInt ("Active", active);
		PlayerPrefs.SetInt ("Sky", 0);
		PlayerPrefs.SetString ("NomeDaFase", nivel);
		PlayerPrefs.SetString ("PlayerName", "Zé");
		Application.LoadLevel (nivel);
		var jogo = Com<inGameManager> ("inGameManager");
		jogo.nextGame = 2;
		jogo._TextoBoasVindas = "Boa sorte!";
		// Reflection gives every public field of type Text its own Text object, named after the
		// field; this is how Program can read FimDeJogoCortou.
		foreach (var f in typeof(inGameManager).GetFields ())
			if (f.FieldType == typeof(Text)) f.SetValue (jogo, Com<Text> (f.Name));
		// Index 0 is the Corte clip and index 1 the Aparo clip.
		jogo.Sounds = new[] { new AudioClip { name = "Corte" }, new AudioClip { name = "Aparo" } };
		jogo.Clipe = jogo.gameObject.AddComponent<AudioSource> ();
		jogo.ManagarAcess = Com<GameManager> ("GameManager");
		// Six rivals in each list, all created inactive.
		jogo.Inimigos.AddRange (Varios ("Inimigo", 6, false));
		jogo.InimigosCampeonato.AddRange (Varios ("InimigoCampeonato", 6, false));
		jogo.FimDeJogo = Novo ("FimDeJogo", null, false);
		jogo.FimDeJogo_Perdeu = Novo ("FimDeJogo_Perdeu", null, false);
		jogo.FimDeJogo_Festival = Novo ("FimDeJogo_Festival", null, false);
		jogo.AchievsEnd = new GameObject[3];
		// The stars are children of FimDeJogo, so they are active in the hierarchy only while
		// FimDeJogo is active.
		for (int i = 0; i < 3; i++) jogo.AchievsEnd [i] = Com<Image> ("Estrela" + i, jogo.FimDeJogo.transform).gameObject;
		jogo.YellowStar = new Sprite { name = "EstrelaAmarela" };
		jogo.lineRenderer = Com<LineRenderer> ("LinhaJogador");
		// The rival template: PipaInimigo holds PipaInimigo 2, whose children are Collider
		// (carrying a LineRenderer) and Rabiola 2.
		var inimigo = Novo ("PipaInimigo");
		var pipa = Novo ("PipaInimigo 2", inimigo.transform).transform;
		Com<LineRenderer> ("Collider", pipa);
		Novo ("Rabiola 2", pipa);
		jogo.Enemys = new[] { inimigo };
		jogo.LocalInimigos = Novo ("LocalInimigos");
		jogo.HudComeco = Novo ("HudComeco");
		// Entry 0 starts active and entry 1 inactive.
		jogo.StartScreen = new[] { Novo ("TelaInicio"), Novo ("TelaInicioNivel", null, false) };
		// The return value is dropped here; the manager stays reachable through Anuncios.
		Servicos ();
		return jogo;
	}
}

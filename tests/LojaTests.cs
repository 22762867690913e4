/*
 * Opens the shop, inventory and build scenes and checks how item buttons, prices, discounts and
 * collections come out, with ownership read from and written to PlayerPrefs keys. Purchases saved
 * before opening come back as owned buttons. A locked item opens the video screen, or the
 * connection screen when offline, while an owned item is equipped by writing its ids to
 * PlayerPrefs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LojaTests : Cena
{
	Loja Abre (string nivel)
	{
		var loja = Cenas.Loja (nivel);
		// Buttons and screens are only read after this frame.
		Engine.Frame ();
		return loja;
	}

	[Fact]
	public void ConstroiOsBotoesComPrecosDaLoja ()
	{
		// This marks the item as bought before opening, so its button at (3, 0, 2) shows no buy
		// button.
		PlayerPrefs.SetInt ("_Pipa02", 1);
		var loja = Abre ("Loja");
		Assert.Equal (3, loja.Parent_Papeis [1].GetChild (0).childCount);
		Assert.Equal (5, loja.Parent_Ornamento [0].GetChild (0).childCount);
		Assert.False (Cenas.Botao (loja, 3, 0, 0).ButtonBuy.activeSelf);//padrao
		Assert.False (Cenas.Botao (loja, 3, 0, 2).ButtonBuy.activeSelf);//comprado
		Assert.True (Cenas.Botao (loja, 3, 0, 1).ButtonBuy.activeSelf);
		// In the shop this item shows a -15% badge with prices 85 and 17; the same button opened
		// in Inventario shows no badge and costs 99.
		Assert.Equal ("-15%", Cenas.Botao (loja, 3, 0, 1).DescontoText.text);
		Assert.Equal (85, Cenas.Item (loja, 3, 0, 1).Preco_Dinheiro);
		Assert.Equal (17, Cenas.Item (loja, 3, 0, 1).Preco_Ouro);
		var papel = Cenas.Botao (loja, 0, 1, 2);
		// This item's badge carries its alternative image instead of a percent text, and its money
		// price is 0.
		Assert.Equal (Cenas.Item (loja, 0, 1, 2).ImagemAlternativa, papel.Desconto.GetComponent<Image> ().sprite);
		Assert.False (papel.DescontoText.gameObject.activeSelf);
		Assert.Equal (0, Cenas.Item (loja, 0, 1, 2).Preco_Dinheiro);
		// An item with a gold price of 0 shows isFreeImage on its badge.
		Assert.Equal (loja.isFreeImage, Cenas.Botao (loja, 4, 0, 2).Desconto.GetComponent<Image> ().sprite);
		Assert.Equal (0, Cenas.Item (loja, 4, 0, 2).Preco_Ouro);
	}

	[Fact]
	public void PromocoesSoNaLojaMenosAsLinhas_ENadaNoBuild ()
	{
		var loja = Abre ("Inventario");
		Assert.False (Cenas.Botao (loja, 3, 0, 1).Desconto.activeSelf);
		Assert.Equal (99, Cenas.Item (loja, 3, 0, 1).Preco_Dinheiro);
		Assert.False (Cenas.Botao (loja, 0, 0, 2).Desconto.activeSelf);
		Assert.Equal (20, Cenas.Item (loja, 0, 0, 2).Preco_Ouro);
		// Unlike the other sections checked here, section 1 keeps its discount and its price of 85
		// in Inventario.
		Assert.True (Cenas.Botao (loja, 1, 0, 1).Desconto.activeSelf);
		Assert.Equal (85, Cenas.Item (loja, 1, 0, 1).Preco_Dinheiro);
		// The Build scene creates no buttons in this container.
		Assert.Equal (0, Abre ("Build").Parent_Pipas [0].GetChild (0).childCount);
	}

	[Fact]
	public void AbreALojaEOInventario ()
	{
		var loja = Abre ("Loja");
		Assert.Equal (new Vector3 (-5.28f, 2.5f, 18.54f), loja.PipaLoja.transform.position);
		Assert.Equal (1.2f, loja.PipaLoja.transform.localScale.x);
		Assert.True (loja.sceneRotation.enabled);
		// A nonzero y angle after one frame shows that the shop kite is turning.
		Assert.NotEqual (0, loja.PipaLoja.transform.eulerAngles.y);//girando
		Assert.False (loja.sceneAnimator.enabled);
		Assert.True (loja.SceneHUDLoja.activeSelf);
		Assert.False (loja.SceneHUDInventory.activeSelf || loja.localLinhaLoja.activeSelf || loja.inventoryAcess.lineRenderer.enabled);
		Assert.False (loja.ButtonLinha.activeSelf || loja.ButtonRabiola.activeSelf || loja.ButtonCarretilha.activeSelf);
		Assert.Equal (0, loja.ParenteUniversal [0].childCount);

		// With a saved ornament index, the inventory shows the upper ornament and fills
		// ParenteUniversal[0] with 2 buttons, while in the shop that container stays empty.
		PlayerPrefs.SetInt ("OrnamentoActiveIndex", 1);
		loja = Abre ("Inventario");
		Assert.False (loja.RemoveInventory [0].activeSelf || loja.RemoveInventory [1].activeSelf || loja.SceneHUDLoja.activeSelf);
		Assert.True (loja.SceneHUDInventory.activeSelf && loja.OrnamentoSuperior.activeSelf);
		Assert.Equal (2, loja.ParenteUniversal [0].childCount);
	}

	[Fact]
	public void MostraUmaColecao ()
	{
		var loja = Abre ("Loja");
		var telas = new (Action<int>, Transform[])[] {
			(loja.ReturnPapelCollection, loja.Parent_Papeis), (loja.ReturnPipaCollection, loja.Parent_Pipas),
			(loja.ReturnRabiolaCollection, loja.Parent_Rabiolas), (loja.ReturnCarretilhaCollection, loja.Parent_Carretilhas),
			(loja.ReturnOrnamentoCollection, loja.Parent_Ornamento), (loja.ReturnOtherCollection, loja.Parent_Outros)
		};
		foreach (var (mostra, pais) in telas) {
			// Each Return*Collection call shows the requested collection and hides the first one.
			mostra (1);
			Assert.False (pais [0].gameObject.activeSelf);
			Assert.True (pais [1].gameObject.activeSelf);
		}
		// Index 7 of the other collection also turns on entry 18, and leaves the third Mostruario
		// entry as the only active one.
		loja.ReturnOtherCollection (7);
		Assert.True (loja.Parent_Outros [7].gameObject.activeSelf && loja.Parent_Outros [18].gameObject.activeSelf);
		Assert.False (loja.Parent_Outros [1].gameObject.activeSelf);
		Assert.Equal (new[] { false, false, true, false }, Array.ConvertAll (loja.Mostruario, m => m.activeSelf));
	}

	[Fact]
	public void EscolheUmItem ()
	{
		// With UpgradeDefault set to 2, upgrade level 1 shows and level 2 stays hidden.
		PlayerPrefs.SetInt ("UpgradeDefault", 2);
		var loja = Abre ("Loja");
		// Language 1 gives the English text checked below.
		loja.uiManagerAcess.IdiomaID = 1;
		Clica (Cenas.Botao (loja, 0, 1, 0));
		Assert.Equal (1, PlayerPrefs.GetInt ("colecaoIndex"));
		Assert.Equal (loja.inventoryAcess.ColecoesPapeis [1].Colecoes [0], loja.StoreKiteMaterial.mainTexture);
		Assert.Equal ("You equipped: Paper 10", loja.uiManagerAcess.nomeItem.text);
		Assert.True (loja.upgradeAcess.Niveis [1].activeSelf);
		Assert.False (loja.upgradeAcess.Niveis [2].activeSelf);
		Clica (Cenas.Botao (loja, 1, 0, 0));
		Assert.Equal (loja.inventoryAcess.ColecoesLinha [0].Colecoes [0], loja.inventoryAcess.main_Material_Linha.mainTexture);
		Assert.False (loja.TelaVideo.activeSelf);

		// A locked item opens the video screen and leaves colecaoCarretilhaId unchanged at 0.
		Clica (Cenas.Botao (loja, 5, 1, 1));
		Assert.True (loja.TelaVideo.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("colecaoCarretilhaId"));
		// Offline, clicking a locked item opens the connection screen instead.
		Application.internetReachability = NetworkReachability.NotReachable;
		Clica (Cenas.Botao (loja, 4, 0, 1));
		Assert.True (loja.TelaDeConexão.activeSelf);
		Assert.Equal ("_Carr", loja.TipoItem);
	}

	[Fact]
	public void OCodigoEscolheOItem_EOQueFoiCompradoVemDoPlayerPrefs ()
	{
		PlayerPrefs.SetInt ("_Rabi12", 1);
		var loja = Abre ("Loja");
		// The preset key shows up in the bought table at [1].Colecoes[2] and hides that button's
		// buy button.
		Assert.Equal (1, loja._rabiolasCompradas [1].Colecoes [2]);
		Assert.False (Cenas.Botao (loja, 2, 1, 2).ButtonBuy.activeSelf);
		// An owned item is equipped at once, with no video screen, and its ids and IsChangeColor
		// are written.
		loja.BuyItem ("02121");
		Assert.False (loja.TelaVideo.activeSelf);
		Assert.Equal (new[] { 2, 1, 1 }, new[] { PlayerPrefs.GetInt ("colecaoRabiolaId"), PlayerPrefs.GetInt ("colecaoRabiolaIndex"), PlayerPrefs.GetInt ("IsChangeColor") });
		loja.BuyItemFinal ("1");
		Assert.Equal ("Ouro", loja.Acao);
		// An unowned ornament only records its type and indices, so colecaoOrnamentoId stays 0.
		loja.BuyItem ("01140");
		Assert.Equal (("_Orna", 1, 1), (loja.TipoItem, loja._bIndex, loja._BId));
		Assert.Equal (0, PlayerPrefs.GetInt ("colecaoOrnamentoId"));
	}

	[Fact]
	public void DesbloqueiaDepoisDoVideo ()
	{
		var loja = Abre ("Loja");
		Clica (Cenas.Botao (loja, 3, 0, 1));
		// Cena makes the video end as Finished, so watching it unlocks the pipa, marks it bought
		// and hides its lock image.
		loja.TelaVideo.transform.FindChild ("Assistir").GetComponent<Button> ().onClick.Invoke ();
		Engine.Frames (2);
		Assert.Equal (1, PlayerPrefs.GetInt ("_Pipa01"));
		Assert.Equal (1, loja._pipasCompradas [0].Colecoes [1]);
		Assert.False (Cenas.Botao (loja, 3, 0, 1).transform.FindChild ("Image").gameObject.activeSelf);
		loja.TelaVideo.SetActive (false);
		// Once the pipa is unlocked, a click equips it instead of opening the video screen.
		Clica (Cenas.Botao (loja, 3, 0, 1));
		Assert.False (loja.TelaVideo.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("colecaoPipaId"));

		Clica (Cenas.Botao (loja, 4, 0, 2));
		Engine.Press (KeyCode.I);
		Engine.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("_Orna02"));
		Assert.False (Cenas.Botao (loja, 4, 0, 2).transform.FindChild ("Image").gameObject.activeSelf);
		Assert.True (Cenas.Botao (loja, 4, 0, 1).transform.FindChild ("Image").gameObject.activeSelf);
	}

	[Fact]
	public void LigaEGuardaOOrnamento ()
	{
		var loja = Abre ("Inventario");
		var botoes = loja.ParenteUniversal [0];
		// The first inventory button turns the ornament on with index 0; the second button stores
		// index 1.
		botoes.GetChild (0).GetComponent<InventoryButton> ().Y_ButtonEvent.onClick.Invoke ();
		Assert.True (loja.OrnamentoSuperior.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("OrnamentoActiveIndex"));
		botoes.GetChild (1).GetComponent<InventoryButton> ().Y_ButtonEvent.onClick.Invoke ();
		Assert.Equal (1, PlayerPrefs.GetInt ("OrnamentoActiveIndex"));
		// After ActiveOrnamento(true) and SaveInfo, the ornament is off and the saved index is
		// back to 0.
		loja.ActiveOrnamento (true);
		loja.SaveInfo ();
		Assert.False (loja.OrnamentoSuperior.activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("OrnamentoActiveIndex"));
	}

	[Fact]
	public void TeclaUApagaOProgresso ()
	{
		var loja = Abre ("Loja");
		PlayerPrefs.SetInt ("_Pipa01", 1);
		// The U key clears saved progress, including bought items.
		Engine.Press (KeyCode.U);
		Engine.Frame ();
		Assert.Equal (0, PlayerPrefs.GetInt ("_Pipa01"));
	}
}

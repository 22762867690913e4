using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One collection of a shop category, with its items.
/// </summary>
[System.Serializable]
public class ConfiguracaoLoja {
	public List<ItemLoja> Item = new List<ItemLoja> ();
}

[System.Serializable]
public class ItemLoja {
	public Sprite ItemSprite, ImagemAlternativa;
	public Button.ButtonClickedEvent itemEvent = new Button.ButtonClickedEvent ();
	public bool isDefault, Promocional, isFree;
	public int Desconto;//porcentagem
	public int Preco_Dinheiro, Preco_Ouro;
	public string[] ItemName;//um nome por idioma
}

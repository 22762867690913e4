using UnityEngine;
using UnityEngine.UI;

public class UiManager : MonoBehaviour {
	public Text nomeItem;
	public int IdiomaID;//idioma do jogador
	public IdiomaTexto[] idiomaManager;
}

/// <summary>
/// One text, one entry per language.
/// </summary>
[System.Serializable]
public class IdiomaTexto {
	public string[] Idioma;
}

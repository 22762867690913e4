/*
 * Tracks the chosen piece of each kite part as a collection id and index pair. Awake loads every
 * pair from PlayerPrefs, and MakeKite writes back the pair for one part; the keys are the field
 * names, so both methods must keep the same spellings. The shop is expected to set a part's fields
 * before calling MakeKite for that part.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The kite being dressed. The shop sets the selection fields and MakeKite keeps the chosen piece in
/// PlayerPrefs, under keys named after those fields; Awake reads them back.
/// </summary>
public class Inventario : MonoBehaviour {
	/// <summary>
	/// Static, so one value is shared by every instance; Cenas.Loja sets it before any frame runs.
	/// </summary>
	public static string currentScene;//"Loja" ou "Inventario", quem abre a tela define
	public LineRenderer lineRenderer;
	public Material main_Material_Linha;
	public List<ColecaoTexturas> ColecoesPapeis = new List<ColecaoTexturas> ();
	public List<ColecaoTexturas> ColecoesLinha = new List<ColecaoTexturas> ();

	public int colecaoId, colecaoIndex;//papel
	public int colecaoLinhaId, colecaoLinhaIndex;
	/// <summary>
	/// IsChangeColor is saved only together with the tail pair.
	/// </summary>
	public int colecaoRabiolaId, colecaoRabiolaIndex, IsChangeColor;
	public int colecaoPipaId, colecaoPipaIndex;
	/// <summary>
	/// The key for colecaoornamentoIndex uses this same lowercase spelling in both Awake and
	/// MakeKite.
	/// </summary>
	public int colecaoOrnamentoId, colecaoornamentoIndex;
	public int colecaoCarretilhaId, colecaoCarretilhaIndex;

	/// <summary>
	/// A key that was never saved reads as 0, so on a first run every part is item 0 of collection
	/// 0.
	/// </summary>
	void Awake ()
	{
		colecaoId = PlayerPrefs.GetInt ("colecaoId");
		colecaoIndex = PlayerPrefs.GetInt ("colecaoIndex");
		colecaoLinhaId = PlayerPrefs.GetInt ("colecaoLinhaId");
		colecaoLinhaIndex = PlayerPrefs.GetInt ("colecaoLinhaIndex");
		colecaoRabiolaId = PlayerPrefs.GetInt ("colecaoRabiolaId");
		colecaoRabiolaIndex = PlayerPrefs.GetInt ("colecaoRabiolaIndex");
		IsChangeColor = PlayerPrefs.GetInt ("IsChangeColor");
		colecaoPipaId = PlayerPrefs.GetInt ("colecaoPipaId");
		colecaoPipaIndex = PlayerPrefs.GetInt ("colecaoPipaIndex");
		colecaoOrnamentoId = PlayerPrefs.GetInt ("colecaoOrnamentoId");
		colecaoornamentoIndex = PlayerPrefs.GetInt ("colecaoornamentoIndex");
		colecaoCarretilhaId = PlayerPrefs.GetInt ("colecaoCarretilhaId");
		colecaoCarretilhaIndex = PlayerPrefs.GetInt ("colecaoCarretilhaIndex");
	}

	/// <summary>
	/// Paper is written as Texture and the ornament as OrnamentoSuperior. Any other string saves
	/// nothing, and only the named part's keys change.
	/// </summary>
	public void MakeKite (string parte)
	{//equipa a peca escolhida
		if (parte == "Texture") {
			PlayerPrefs.SetInt ("colecaoId", colecaoId);
			PlayerPrefs.SetInt ("colecaoIndex", colecaoIndex);
		} else if (parte == "Linha") {
			PlayerPrefs.SetInt ("colecaoLinhaId", colecaoLinhaId);
			PlayerPrefs.SetInt ("colecaoLinhaIndex", colecaoLinhaIndex);
		} else if (parte == "Rabiola") {
			PlayerPrefs.SetInt ("colecaoRabiolaId", colecaoRabiolaId);
			PlayerPrefs.SetInt ("colecaoRabiolaIndex", colecaoRabiolaIndex);
			PlayerPrefs.SetInt ("IsChangeColor", IsChangeColor);
		} else if (parte == "Pipa") {
			PlayerPrefs.SetInt ("colecaoPipaId", colecaoPipaId);
			PlayerPrefs.SetInt ("colecaoPipaIndex", colecaoPipaIndex);
		} else if (parte == "OrnamentoSuperior") {
			PlayerPrefs.SetInt ("colecaoOrnamentoId", colecaoOrnamentoId);
			PlayerPrefs.SetInt ("colecaoornamentoIndex", colecaoornamentoIndex);
		} else if (parte == "Carretilha") {
			PlayerPrefs.SetInt ("colecaoCarretilhaId", colecaoCarretilhaId);
			PlayerPrefs.SetInt ("colecaoCarretilhaIndex", colecaoCarretilhaIndex);
		}
	}
}

/// <summary>
/// One collection's textures; Cenas fills each with three.
/// </summary>
[System.Serializable]
public class ColecaoTexturas {
	public Texture[] Colecoes;
}

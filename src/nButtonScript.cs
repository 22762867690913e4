/*
 * Holds public image, text, cost, collection and Button fields for one button, with no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nButtonScript: MonoBehaviour {
	public Image B_icone,B_Moeda;
	public int colecao;
	public int B_Cost;
	public Text B_Name,B_Price;
	public Button B_Event;
}

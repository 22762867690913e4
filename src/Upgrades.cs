using UnityEngine;

/// <summary>
/// Shows the player's upgrade level of a kind: the level saved under "Upgrade" + kind turns on that
/// many level marks.
/// </summary>
public class Upgrades : MonoBehaviour {
	public GameObject[] Niveis;//marcas de nivel

	public void CheckUpgrades (string tipo)
	{
		int nivel = PlayerPrefs.GetInt ("Upgrade" + tipo);
		for (int i = 0; i < Niveis.Length; i++) {
			Niveis [i].SetActive (i < nivel);
		}
	}
}

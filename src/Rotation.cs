using UnityEngine;

/// <summary>
/// Turns its object about the vertical axis, to show the kite in the shop.
/// </summary>
public class Rotation : MonoBehaviour {
	public float velocidade = 30;//graus por segundo

	void Update ()
	{
		transform.eulerAngles = transform.eulerAngles + new Vector3 (0, velocidade * Time.deltaTime, 0);
	}
}

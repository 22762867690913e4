/*
 * Passes the connection check on to Loja's static HasConnection.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static bool HasConnection ()
	{
		return Loja.HasConnection ();
	}
}

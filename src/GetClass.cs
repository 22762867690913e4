/// <summary>
/// One collection's ownership flags, one per item: 1 is owned.
/// </summary>
[System.Serializable]
public class GetClass {
	public int[] Colecoes;
}

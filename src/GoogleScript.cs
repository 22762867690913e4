using UnityEngine;

/// <summary>
/// Signs the player in to Google Play on Start, and reports scores and achievement steps. The ids
/// are this game's own placeholders.
/// </summary>
public class GoogleScript : MonoBehaviour {
	public const string Festival_VIP = "Festival_VIP";
	public const string Festival_NORMAL = "Festival_NORMAL";
	public const string LeaderBoard_Level = "LeaderBoard_Level";
	public const string Festival_Jogou10 = "Festival_Jogou10";
	public const string Cortador_10 = "Cortador_10";
	public const string Cortador_50 = "Cortador_50";
	public const string Cortador_100 = "Cortador_100";
	public const string Cortador_250 = "Cortador_250";
	public const string Cortador_500 = "Cortador_500";
	public const string Cortador_1000 = "Cortador_1000";

	void Start ()
	{
		Social.localUser.Authenticate ((bool sucesso) => print ("Google Play: " + sucesso));
	}

	public static void SetScore (int score, string board)
	{
		Social.ReportScore (score, board, (bool sucesso) => print ("Score: " + sucesso));
	}

	public static void unlockProgressAchievment (string id, int passos)
	{
		Social.ReportProgress (id, passos, (bool sucesso) => print ("Conquista: " + sucesso));
	}
}

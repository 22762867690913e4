/*
 * Runs one kite match. Awake reads the level, mode, timer, money and records from PlayerPrefs.
 * Start resets the static counters, fills the welcome HUD and, in modes 2 and 3, enables a random
 * set of rival kites. Each frame Update refreshes the cut and parry counters, spawns an enemy kite
 * when PodeInstanciar is set, runs Tempo down once StartPartida has been called, and checks the
 * result until podeAnalisar is set. A win sets a star rating and progress keys, and EndGame shows
 * it two seconds later; a loss goes through LoseGame to the RealLoseGame coroutine. Both end paths
 * set Time.timeScale to 0, and RetornoDeDinheiro stops the earned money from being added more than
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


public class inGameManager : MonoBehaviour
{
	
	public int Dinheiro;
	public AudioClip[] Sounds;
	public AudioSource Clipe;
		public GameManager ManagarAcess;
	public int FaseID,Objetivo;
	public List<GameObject> Inimigos = new List<GameObject>();
	public List<GameObject> InimigosCampeonato = new List<GameObject>();
	public static int QuantidadeCortado,QuantidadeAparado;
	int QuantidadeDePipas;
	public int save,Achieve;
	public GameObject[] Achievs,AchievsEnd;
	public Text TextoBoasVindas,TextoDerrotar,TextoTimer,TextoCompetidores;
	public float startTimer;
	public string _TextoBoasVindas;
	public static int DinheiroObtido;
	public static bool StartGame;
	public int nextGame;
	public GameObject FimDeJogo,FimDeJogo_Perdeu,FimDeJogo_Festival;
	public Text DesempenhoText,CortadosText,AparedosText,DinheiroObtidoText;
	int DesempenhoAnalisado;
	bool podeAnalisar;
	public float Tempo;
    public int TeraTempo;
	public Text TempoText,TempoText2;
	public Text TempoTextHud;
	bool contagemIniciada;
	public static bool iLoseGame;
	public LineRenderer lineRenderer;
	public int GameMode,SkyID;
	public Renderer Quad;
	public GameObject Tutorial,Missoes;
	public Text currentMoney;
	public float EndTimer;
	public bool EndTimerBool;
	public bool RetornoDeDinheiro;
	public GameObject[] Enemys;
	public Vector3[] Positions;
	public static bool PodeInstanciar;
	public GameObject LocalInimigos;
	public static int inGameCount;
	public Text Cortados,Aparados;
	public static int Aparado,Cortes;
	public static bool PodeAtacar,Entendi;
	public string GameName;
	public GameObject HudComeco;
	public Text BemVindo,CortouHUD,AparouHUD;
	public GameObject[] TiposDeInimigos,Festival,JogoTempo;
	public Text Objetivo_Um,Objetivo_Dois,TempoMaximo;
	public Sprite YellowStar;
	public Sprite[] TrofeusFestival;
	public Image[] TrofeusLocal;
	int Trofeu1,Trofeu2,Trofeu3;
	public Text FimDeJogoCortou,FimDeJogoAparou;
	public static int Morri;
	public int Active,Level,Objetivo_Level;
	int AvaliacaoCortados,AvaliacaoAparados;
	public GameObject[] StartScreen;
	public Text Nivel_Text,Objetivo_Text;

	/// <summary>
	/// id indexes Sounds directly, so it must lie within the array; PlayOneShot plays the clip over
	/// anything already playing on Clipe.
	/// </summary>
	public void PlaySound(int id)
	{
		Clipe.PlayOneShot(Sounds[id]);
	}

	/// <summary>
	/// Clears iLoseGame first so Update stops calling LoseGame. It then waits 3 seconds of scaled
	/// time before setting the banner flag, showing an interstitial if one is loaded, and opening
	/// the end panel for the mode.
	/// </summary>
	IEnumerator RealLoseGame()
		
	{
		iLoseGame = false;
		yield return new WaitForSeconds(3);

									AdvertisementManager.ShowBanner = true;
		if(AdmobVNTIS_Interstitial._isAdLoaded()){
			    AdmobVNTIS_Interstitial._showInterstitialImmediately();

		}
	
		// In festival mode (GameMode 0), records are saved only when beaten, this match's cuts and
		// parries are added to the running totals read in Awake, and the score goes to the
		// leaderboard matching isVIP; any value other than "yes" or "no" posts no score. endScore
		// limits this block to one run per instance.
		if (GameMode == 0 && !endScore)
			
		{
			if (Cortes > Record_Cortados)
			{
				PlayerPrefs.SetInt("Cortados", Cortes);
			}

			if (Aparado > Record_Aparados)
			{
				PlayerPrefs.SetInt("Aparados", Aparado);

			}
            AvaliacaoCortados = Cortes + AvaliacaoCortados;
            AvaliacaoAparados = Aparado + AvaliacaoAparados;
            PlayerPrefs.SetInt("AvaliacaoCorte", AvaliacaoCortados);
            PlayerPrefs.SetInt("AvaliacaoAparou", AvaliacaoAparados);
            if (Social.localUser.authenticated)
            {
                if (OtherConfiguration.isVIP == "yes")
                {
                    print("aqui");
                    GoogleScript.SetScore(Cortes, GoogleScript.Festival_VIP);
                }
                if (OtherConfiguration.isVIP == "no")
                {
                    print("aqui2");
                    GoogleScript.SetScore(Cortes, GoogleScript.Festival_NORMAL);
                }
            }
            // Update sets Active to 19149 when the Active 999 level goal is met, and the new Level
            // is then posted if the player is signed in.
            if (Active == 19149 && Social.localUser.authenticated)
            {
                GoogleScript.SetScore(Level, GoogleScript.LeaderBoard_Level);

            }
			endScore = true;
			
		}
		podeAnalisar = true;
		// Each Cortador achievement gets this match's cut count as progress, and the money earned
		// is added once, guarded by RetornoDeDinheiro.
		if(GameMode == 0){
			GoogleScript.unlockProgressAchievment(GoogleScript.Festival_Jogou10, 1);
			GoogleScript.unlockProgressAchievment(GoogleScript.Cortador_10, Cortes);
			GoogleScript.unlockProgressAchievment(GoogleScript.Cortador_50, Cortes);
			GoogleScript.unlockProgressAchievment(GoogleScript.Cortador_100, Cortes);
			GoogleScript.unlockProgressAchievment(GoogleScript.Cortador_250, Cortes);
			GoogleScript.unlockProgressAchievment(GoogleScript.Cortador_500, Cortes);
			GoogleScript.unlockProgressAchievment(GoogleScript.Cortador_1000, Cortes);
			FimDeJogoCortou.text = Cortes.ToString();
			FimDeJogoAparou.text = Aparado.ToString();
			FimDeJogo_Festival.SetActive(true);
			if(!RetornoDeDinheiro){
				Dinheiro += DinheiroObtido;
				PlayerPrefs.SetInt("dinheiro_DINHEIRO", Dinheiro);
				RetornoDeDinheiro = true;
			}
		}
		else if(GameMode == 3 || GameMode == 2)
		{
			
			FimDeJogo_Perdeu.SetActive(true);

		}
		else if(GameMode != 3  && GameMode != 0)

		{

			// Any mode other than 0, 2 or 3 uses the generic FimDeJogo panel.
			FimDeJogo.SetActive(true);

		}
		
		TextoTimer.gameObject.SetActive(false);
		TempoText.gameObject.SetActive(false);
		// Freezing time stops the Update timers and scaled waits until timeScale is raised again,
		// for example by SetTime.
		Time.timeScale = 0.0f;
		print("Aqui 1");
	}

	public void LoseGame()
	{
	
		// lineRenderer is hidden only when the call comes through the iLoseGame flag; the timeout
		// path in Update leaves it on.
		if(iLoseGame ){
			lineRenderer.enabled = false;

		}
	
		StartCoroutine("RealLoseGame");
	
		
}
/// <summary>
/// Shows the win panel with this match's numbers, taking the parry count from QuantidadeAparado. It
/// fills the first DesempenhoAnalisado stars with YellowStar; 0 leaves every star as it was, and a
/// rating of n needs AchievsEnd to hold at least n images.
/// </summary>
public void EndGame()
	{
		
		podeAnalisar = true;
		FimDeJogo.SetActive(true);
		TextoTimer.gameObject.SetActive(false);
		if (Cortes >= Objetivo)
		{
		
		}
		AparedosText.text = QuantidadeAparado.ToString();
		CortadosText.text = Cortes.ToString();
		DinheiroObtidoText.text = "+" + DinheiroObtido.ToString();
		currentMoney.text = Dinheiro.ToString();
		
		
		
		if (DesempenhoAnalisado == 1)

		{
			AchievsEnd[0].GetComponent<Image>().sprite = YellowStar;
		
		}
		else if (DesempenhoAnalisado == 2)
		{
			AchievsEnd[0].GetComponent<Image>().sprite = YellowStar;
			AchievsEnd[1].GetComponent<Image>().sprite = YellowStar;
			
		}
		else if (DesempenhoAnalisado == 3)
		{
			AchievsEnd[0].GetComponent<Image>().sprite = YellowStar;
			AchievsEnd[1].GetComponent<Image>().sprite = YellowStar;
			AchievsEnd[2].GetComponent<Image>().sprite = YellowStar;
		}

		TempoText.gameObject.SetActive(false);
		Time.timeScale = 0.0f;
		print("Aqui 12");
	}
// Use this for initialization
void Awake()
	{

        // PlayerPrefs.GetInt returns 0 for keys never written, so a first run starts at Level 0
        // with no money and no records.
        Level = PlayerPrefs.GetInt("Level");
        Active = PlayerPrefs.GetInt("Active");
        AvaliacaoCortados = PlayerPrefs.GetInt("AvaliacaoCorte");
        AvaliacaoAparados = PlayerPrefs.GetInt("AvaliacaoAparou");
        inGameCount = 4;
		GameName = PlayerPrefs.GetString("NomeDaFase");
		SkyID = PlayerPrefs.GetInt("Sky");

		GameMode = PlayerPrefs.GetInt("GameMode");
		
            TeraTempo = PlayerPrefs.GetInt("TeraTempo");

        // Tempo is stored as an int but held as a float, so Update can subtract frame time from
        // it.
        Tempo = PlayerPrefs.GetInt("Tempo");
		Dinheiro = PlayerPrefs.GetInt("dinheiro_DINHEIRO");
		FaseID = PlayerPrefs.GetInt("GameID");
		// Progress keys are per stage: FaseID 4, for example, reads "Achive4" and "GameID4".
		Achieve = PlayerPrefs.GetInt("Achive"+FaseID);
		save = PlayerPrefs.GetInt("GameID"+ FaseID);
		Record_Cortados = PlayerPrefs.GetInt("Cortados");
		Record_Aparados = PlayerPrefs.GetInt("Aparados");
		QuantidadeDePipas = PlayerPrefs.GetInt("QuantidadeDePipas");
		Objetivo = PlayerPrefs.GetInt("Objetivo");

		// Trophy flags are read only here, so the checks in Update compare against the state at
		// scene load.
		Trofeu1 = PlayerPrefs.GetInt("Trofeu1");
		Trofeu2 = PlayerPrefs.GetInt("Trofeu2");
		Trofeu3 = PlayerPrefs.GetInt("Trofeu3");
	
		}

	public void LiberaGame(){

		HudComeco.SetActive(false);
		SetTime(0);
	}
	  /// <summary>
	  /// Both known tipo values resume time at normal speed; any other value leaves timeScale
	  /// unchanged.
	  /// </summary>
	  public void SetTime(int tipo)
		{
		
		if (tipo == 0) {
				Time.timeScale = 1;

		} else if (tipo == 1) {

				Time.timeScale = 1;
		}
		}
	
	
	void Start()

	{
		
		
        
        // Only Active 999 switches to the second start screen and sets a goal of twice the level,
        // so Level 3 needs 6 cuts; a stored Level of 0 is treated as 1.
        if (Active != 999)
        {
        }
        else
        {
            StartScreen[0].SetActive(false);
            StartScreen[1].SetActive(true);
            if(Level == 0){
            Level = 1;
        }
            Objetivo_Level = Level * 2;

            Objetivo_Text.text = Objetivo_Level.ToString();
            Nivel_Text.text = Level.ToString();
        }
		// Statics outlive the scene's objects, so the per-match counters are reset here for each
		// new match.
		iLoseGame = false;
		StartGame = false;
		Cortes = 0;
		Morri = 0;
		
		Aparado = 0;
		QuantidadeAparado = 0;
		DinheiroObtido = 0;

	


	// TeraTempo 0 gives the timed welcome text; if GameMode is 2, the next block then overwrites
	// it with the cut-all text.
	if (TeraTempo == 0) {

				TempoTextHud.text = Tempo.ToString() + " Segundos";
				TextoBoasVindas.text = "Eaí Pipeiro " +
			PlayerPrefs.GetString ("PlayerName") + "! " + _TextoBoasVindas;
				TextoDerrotar.text = "Cortar: " + Objetivo.ToString () + " Pipas";
				TextoCompetidores.text = "Competidores: " + QuantidadeDePipas.ToString ();
			}

		if (GameMode == 2) {

				TextoBoasVindas.text = PlayerPrefs.GetString ("PlayerName") + " Você deve cortar todas as pipas";
			TextoCompetidores.gameObject.SetActive(false);
				TextoDerrotar.text = "Cortar as pipas";
				TempoTextHud.text = "--";
			}

	
	
		// This picks random rivals without repeats, removing each from the list as it is enabled,
		// and stops once QuantidadeDePipas are active or the list is empty. The int overload of
		// Random.Range leaves out the maximum, so Count lets any entry be picked.
		if (GameMode == 2) {

			for(int i = 0; i<QuantidadeDePipas && InimigosCampeonato.Count > 0; i++){
				int t = UnityEngine.Random.Range(0, InimigosCampeonato.Count);
				InimigosCampeonato[t].SetActive(true);
				InimigosCampeonato.RemoveAt(t);
				if (i==QuantidadeDePipas-1)
				{
					
					return;
				}
			}

		

		}else if (GameMode == 3) {

			
			// Same draw as the GameMode 2 branch, taken from Inimigos instead.
			for(int i = 0; i<QuantidadeDePipas && Inimigos.Count > 0; i++){
				int t = UnityEngine.Random.Range(0, Inimigos.Count);
				Inimigos[t].SetActive(true);
				Inimigos.RemoveAt(t);
				if (i==QuantidadeDePipas-1)
				{
					
					return;
				}
			}
		}



	}

	/// <summary>
	/// Update does not run Tempo down until this sets StartGame.
	/// </summary>
	public void StartPartida(){

		StartGame = true;

	}

	/// <summary>
	/// The half-second wait lets the new kite settle before its tail is moved out to the parent.
	/// goChild is kept as it was at the start, as a newer kite may take the field by then.
	/// </summary>
	IEnumerator ChangeRabiola(){

		Transform goChild = this.goChild;
		yield return new WaitForSeconds(0.5f);
		// If either child is missing, the exception is caught and only "Sorry" is printed.
		try{

			goChild.FindChild("Rabiola 2").transform.parent = goChild.parent.transform;

		}catch{
			{
				print("Sorry");
			}
		}

	
	}
	// Update is called once per frame
	Transform goChild;
    public int Record_Cortados, Record_Aparados;
    bool endScore;
    void Update()

	{
	


	

        // R sets time to 20 times normal speed, and W below writes all three trophy flags.
        if(Input.GetKeyDown(KeyCode.R))

		{
			

		
			Time.timeScale = 20.0f;
	

	
		}

        // Reaching Objetivo_Level saves the next Level, and changing Active stops a second
        // level-up in the same match.
        if (Active == 999)
        {
            if (Cortes >= Objetivo_Level)
            {
                
                Level += 1;
                PlayerPrefs.SetInt("Level", Level);
                Active = 19149;
            }
        }

		if(Input.GetKeyDown(KeyCode.W)){

			PlayerPrefs.SetInt("Trofeu1", 1);
			PlayerPrefs.SetInt("Trofeu2", 1);
			PlayerPrefs.SetInt("Trofeu3", 1);

		}


        // Festival trophies unlock at 35, 75 and 150 cuts, so 80 cuts writes Trofeu1 and Trofeu2.
        if(GameMode == 0)
		{
			
			if(Trofeu1 == 0 && Cortes >= 35)
			{
                PlayerPrefs.SetInt("Trofeu1", 1);
				
					}

			if(Trofeu2 == 0 && Cortes >= 75)
			{
				PlayerPrefs.SetInt("Trofeu2", 1);


			}
			if(Trofeu3 == 0 && Cortes >= 150)
			{
				PlayerPrefs.SetInt("Trofeu3", 1);
	

            }
		}
		

		Aparados.text = Aparado.ToString();
		Cortados.text = Cortes.ToString();
    
	// && binds tighter than ||, so a spawn runs when PodeInstanciar is set, or when 5 is pressed
	// while inGameCount is at most 5; PodeInstanciar is cleared after one spawn.
	if(PodeInstanciar || Input.GetKeyDown(KeyCode.Alpha5)&& inGameCount <=5)
	{
		
			// inGameCount starts at 4, wraps to 0 once it reaches 2 and is incremented below, so
			// its value after each spawn alternates 1, 2, 1, 2.
			if(inGameCount >=2){

				inGameCount = 0;

			}
			// The int overload gives 0 or 1, choosing one of two position ranges; both branches
			// spawn Enemys[0].
			int t = UnityEngine.Random.Range(0,2);
   
				Handheld.Vibrate();
        int r = UnityEngine.Random.Range(0, 20);
				if(t ==0){
					GameObject Target = Instantiate(Enemys[0]);
				
					Target.transform.parent = LocalInimigos.transform;
					Target.transform.localPosition = new Vector3(UnityEngine.Random.Range(-167, -145), UnityEngine.Random.Range(-5, 75), -30);
					// goChild is the spawned kite's "PipaInimigo 2" child. Its line is set to
					// white and it gets a random offset before ChangeRabiola runs on it.
					goChild = Target.transform.FindChild ("PipaInimigo 2").transform;
					goChild.FindChild("Collider").GetComponent<LineRenderer>().SetColors(Color.white, Color.white);
					goChild.localPosition = new Vector3(UnityEngine.Random.Range(52, 93), UnityEngine.Random.Range(-30, 95), UnityEngine.Random.Range(35, 67));

					StartCoroutine("ChangeRabiola");
					
				
				}else if(t ==1)
			{
				GameObject Target = Instantiate(Enemys[0]);
					Target.transform.parent = LocalInimigos.transform;
					Target.transform.localPosition = new Vector3(UnityEngine.Random.Range(-400, -420), UnityEngine.Random.Range(-5, 75), -30);
					goChild = Target.transform.FindChild ("PipaInimigo 2").transform;
					goChild.FindChild("Collider").GetComponent<LineRenderer>().SetColors(Color.white, Color.white);
					goChild.localPosition = new Vector3(UnityEngine.Random.Range(-115, -129), UnityEngine.Random.Range(-30, 95), UnityEngine.Random.Range(35, 67));


				StartCoroutine("ChangeRabiola");
			}
			

			inGameCount++;
			
			PodeInstanciar = false;



		}
		
		TempoText.text = Mathf.Round(Tempo).ToString();

	// EndTimer counts scaled seconds after a result is set, so EndGame runs once, about 2 seconds
	// later.
	if(EndTimerBool){
			EndTimer +=Time.deltaTime;
			if(EndTimer >= 2){
				EndGame();
				EndTimerBool = false;
			}
		}
	

		if(iLoseGame)
		{
			
			LoseGame();
		}
		
		if(StartGame)
		{

			Tempo -= Time.deltaTime;
			
		}
		
		// Result checks run every frame until EndGame or RealLoseGame sets podeAnalisar.
		if (!podeAnalisar )
		{
			
			// In GameMode 2, two stars are awarded once Morri reaches QuantidadeDePipas, whatever
			// the cut goal.
			if (GameMode == 2 && Morri >= QuantidadeDePipas)
			{
				DesempenhoAnalisado = 2;
				if(!RetornoDeDinheiro){
						Dinheiro += DinheiroObtido;
						PlayerPrefs.SetInt("dinheiro_DINHEIRO", Dinheiro);
						RetornoDeDinheiro = true;
					}
				if (GameMode == 3)
				{
					PlayerPrefs.SetInt("GameID" + nextGame, 1);
					PlayerPrefs.SetInt("Achive" + FaseID, 2);
				}
				if (GameMode == 2)
				{
					// "GameID" + 2 + nextGame joins left to right, so nextGame 5 gives "GameID25";
					// GameMode 2 keys carry this 2 after the prefix.
					PlayerPrefs.SetInt("GameID" + 2 +  nextGame, 1);
					PlayerPrefs.SetInt("Achive" + 2 + FaseID, 2);
				}
				EndTimerBool = true;
			}
			if (Cortes >= Objetivo)
			{
      
				// When time runs out with the goal met, a bonus countdown starts at 5 seconds per
				// cut, so 8 cuts gives 40 seconds. contagemIniciada makes sure it is set only once.
				if (Tempo <= 1.2f && !contagemIniciada)
				{
					startTimer = Cortes*5;
                    contagemIniciada = true;
            }
				
					if (contagemIniciada)
					{

						startTimer -= Time.deltaTime;
						TextoTimer.gameObject.SetActive(true);
						TextoTimer.text = Mathf.Round(startTimer).ToString();
						TempoText.gameObject.SetActive(false);

					}

					// Parrying as many kites as there are rivals gives three stars.
					if (QuantidadeAparado >= QuantidadeDePipas)
					{

						DesempenhoAnalisado = 3;
						if(!RetornoDeDinheiro){
						Dinheiro += DinheiroObtido;
						PlayerPrefs.SetInt("dinheiro_DINHEIRO", Dinheiro);
						RetornoDeDinheiro = true;
					}
						if (GameMode == 3)
						{
							PlayerPrefs.SetInt("GameID" + nextGame, 1);
							PlayerPrefs.SetInt("Achive" + FaseID, 3);
						}
						if (GameMode == 2)
						{
							PlayerPrefs.SetInt("GameID" + 2 + nextGame, 1);
							PlayerPrefs.SetInt("Achive" + 2 + FaseID, 3);
						}
						EndTimerBool = true;
					}
				// Once both clocks are at 1 second or less, at least one parry gives two stars and
				// none gives one.
				if (startTimer <= 1 && Tempo <= 1 && QuantidadeAparado >= 1)
				{


					DesempenhoAnalisado = 2;
					if(!RetornoDeDinheiro){
						Dinheiro += DinheiroObtido;
						PlayerPrefs.SetInt("dinheiro_DINHEIRO", Dinheiro);
						RetornoDeDinheiro = true;
					}
						if (GameMode == 3)
					{
						PlayerPrefs.SetInt("GameID" + nextGame, 1);
						PlayerPrefs.SetInt("Achive" + FaseID, 2);
					}
					if (GameMode == 2)
					{
						PlayerPrefs.SetInt("GameID" + 2 +  nextGame, 1);
						PlayerPrefs.SetInt("Achive" + 2 +FaseID, 2);
					}
					EndTimerBool = true;
				}
				else if (startTimer <= 1 && Tempo <= 1 && QuantidadeAparado == 0)
				{
					DesempenhoAnalisado = 1;
					if(!RetornoDeDinheiro){
						Dinheiro += DinheiroObtido;
						PlayerPrefs.SetInt("dinheiro_DINHEIRO", Dinheiro);
						RetornoDeDinheiro = true;
					}
						if (GameMode == 3)
					{
						PlayerPrefs.SetInt("GameID" + nextGame, 1);
						PlayerPrefs.SetInt("Achive" + FaseID, 1);
					}
					if (GameMode == 2)
					{
						PlayerPrefs.SetInt("GameID" + 2 + nextGame, 1);
						PlayerPrefs.SetInt("Achive" + 2 + FaseID, 1);
					}
					EndTimerBool = true;
				}

			}

			else if (Cortes < Objetivo && Tempo <= 1)
			{
				LoseGame();
			}
		}
	}

	/// <summary>
	/// Loads the scene named "Flat".
	/// </summary>
	public void endGame()
	{
		
		Application.LoadLevel("Flat");
	}

}

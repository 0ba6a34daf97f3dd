/*
 * Runs one level scene chosen by a string "A1" to "A15" in MadLevel.arguments, which is forced to
 * "A" plus lvl_no when isPref is set. Start uses that string to place the player, show that
 * level's info objects and set the time limit. Update then checks every frame for pause input,
 * sprint toggling, the countdown, failure and the active level's target counts. Meeting the target
 * starts Wait_Success once: it adds 200 to the TotalScore PlayerPrefs entry, marks the level
 * completed in MadLevelProfile and shows the success window. A timeout or PlayerDead disables the
 * player's components and opens the fail window, while the public methods and coroutines move
 * panels around Time.timeScale values of 0, 0.5 and 1.
 */
using System.Collections;

using System.Collections.Generic;

using System.Linq;

using UnityEngine;

using UnityEngine.UI;

using MadLevelManager;

using UnityEngine.SceneManagement;

using CandyCoded.HapticFeedback;


using UnityEngine.Advertisements;



public class GameControll : MonoBehaviour {
	/// <summary>
	/// When true, Start overwrites MadLevel.arguments with "A" plus lvl_no, so lvl_no 3 selects
	/// "A3" whatever the level manager passed in.
	/// </summary>
	public bool isPref;
	public int lvl_no;
	public GameObject Snake;
	public Material[] Snakematerial;
	/// <summary>
	/// Update writes only the counter labels of the active level, so the other levels' labels are
	/// never touched; Timetxt and txtScore are used on every level.
	/// </summary>
	public Text FoxLevel1T, CowLevel2T, HumanLevel3T, GoatLevel4T, HorseLevel4T, GermanLevel5T,HenLevel5T, WolfLevel6T,DachLevel6T,PigLevel7,SheepLevel7,CowLevel8T, GoatLevel8T, HumanLevel9T, HorseLevel10T, GoatsLevel10T, SheepLevel11T, FoxLevel11T ,HorseLevel12T,HumanLevel13T,Germanlevel14T,WolfLevel14T ,GoatsLevel15T ,Timetxt, txtScore;
	bool completed;
	/// <summary>
	/// Start indexes these per level: LevelToOpen and LeveltextStatment use level number minus one,
	/// while AnimalInfo has its own running index with two entries for two-animal levels.
	/// </summary>
	public GameObject[] AnimalInfo, LevelToOpen, LeveltextStatment;
	public GameObject MainCamera, Player_On;
	public GameObject[] Player_Position;
	public Canvas StartCanvas;
	public Canvas SuccessWind;
	/// <summary>
	/// Copy of TotalScore that Update refreshes every frame; Wait_Success adds its 200-point award
	/// on top of it.
	/// </summary>
	int ScoreLevel;
	public Text LevelScore;
	public Canvas FailWind;
	public Text FailScore;
	public Canvas PauseWind;
	/// <summary>
	/// Per-animal counts that Update compares against the active level's target; they are hidden
	/// from the Inspector but public, so other components can change them.
	/// </summary>
	[HideInInspector]
	public int Fox_Count;
	[HideInInspector]
	public int Cow_Count;
	[HideInInspector]
	public int Sheep_Count;
	[HideInInspector]
	public int Hen_Count;
	[HideInInspector]
	public int Dachshund_Count;
	[HideInInspector]
	public int Bull_Count;
	[HideInInspector]
	public int Horse_Count;
	[HideInInspector]
	public int GermanShepherd;
	[HideInInspector]
	public int Wolf_Count;
	[HideInInspector]
	public int Human_Count;
	[HideInInspector]
	public int Goat_Count;
	[HideInInspector]
	public int Pig_Count;
	[HideInInspector]
	public int Hlevel12;
	public GameObject PanelPause,PanelSuccess,PanelFail;
	public GameObject QuestCanvas;

	/// <summary>
	/// Selects the quest panel animation, Left when true and Right when false, which Update
	/// re-applies every frame; animplay toggles it and both success and failure force it to false.
	/// </summary>
	public bool playanim;
	/// <summary>
	/// While true, Update disables the player's components and raises the fail panel.
	/// </summary>
	public bool PlayerDead;
	public GameObject healthScriptP;
	public GameObject Cfpp;
	public Material[] skybox;


	//run hide
	public bool RunAdd;

	//timeee
	float interval = 300;
	/// <summary>
	/// Set by Ok and cleared by Wait_Success. interval holds the seconds left: 300 by default, 400
	/// on A3 and 120 on A12.
	/// </summary>
	public bool starttime;
	float sec;

	//lighting ddd
	public GameObject Di;


	//Sound
	public AudioClip sound_touch;
	/// <summary>
	/// Start stores the source's starting clip in defaultClip so waitSeconds can restore it and
	/// loop it.
	/// </summary>
	AudioSource audio;
	AudioClip defaultClip;
	/// <summary>
	/// Stays 0 until a target is met and is set to 1 in the same frame, so counts that remain at
	/// the target on later frames do not start Wait_Success again.
	/// </summary>
	int level;

	void Start() {

		// timeScale is global and survives scene loads, so without this reset a restart after a
		// pause (0) or the success slow motion (0.5) would begin frozen or slowed.
		Time.timeScale = 1;
		if(isPref){
			// For example, lvl_no 12 gives "A12", which selects the 120-second branch below.
			MadLevel.arguments = "A"+lvl_no;
		}

		audio = GetComponent<AudioSource>();
		audio.volume = 1f;
		defaultClip = audio.clip;
  
		StartCanvas = StartCanvas.GetComponent<Canvas>();
		SuccessWind = SuccessWind.GetComponent<Canvas>();
		SuccessWind.enabled = false;
		FailWind = FailWind.GetComponent<Canvas>();
		FailWind.enabled = false;

		PauseWind = PauseWind.GetComponent<Canvas>();
		PauseWind.enabled = false;
		// Hides the start canvas for one second and then shows it; the rest of Start keeps running
		// meanwhile.
		StartCoroutine(wait_strt());

		//animation text
		for (int i = 0; i < LevelToOpen.Length; i++) {
			LevelToOpen [i].SetActive (false);

		}
		// Every level-specific object starts hidden, and the matching branch below re-enables only
		// its own entries.
		for (int i = 0; i < LeveltextStatment.Length; i++) {
			LeveltextStatment [i].SetActive (false);

		}
		for (int i = 0; i < AnimalInfo.Length; i++) {
			AnimalInfo [i].SetActive (false);

		}

		//inappuplaod
		Snake.GetComponent<SkinnedMeshRenderer>().material=Snakematerial[inappurchase.count];
		MainCamera.SetActive (true);
		// The clock shows zero until Ok sets starttime; after that Update overwrites it each frame
		// with the time left.
		Timetxt.text = "00:00";

		//level panel
		Cfpp.SetActive(false);

		//wait before level

		if (MadLevel.arguments == "A1") {

			// Each branch maps "An" to Player_Position, LevelToOpen and LeveltextStatment at index
			// n-1. At most one branch can match, and an argument outside A1 to A15 leaves the
			// player where it is with everything hidden.
			Player_On.transform.position = Player_Position[0].transform.position;
			LevelToOpen [0].SetActive (true);
			AnimalInfo[0].SetActive(true);
			LeveltextStatment[0].SetActive(true);
		}
		if (MadLevel.arguments == "A2") {
			Player_On.transform.position = Player_Position[1].transform.position;
			AnimalInfo[1].SetActive(true);
			LevelToOpen [1].SetActive (true);
			LeveltextStatment[1].SetActive(true);
		}
		if (MadLevel.arguments == "A3") {
			// 400 seconds displays as 06:40, because floor(400 / 60) = 6 and 400 % 60 = 40.
			interval = 400;
			Player_On.transform.position = Player_Position[2].transform.position;
			AnimalInfo[2].SetActive(true);
			LevelToOpen [2].SetActive (true);
			LeveltextStatment[2].SetActive(true);
		}
		if (MadLevel.arguments == "A4") {
			Player_On.transform.position = Player_Position[3].transform.position;
			AnimalInfo[3].SetActive(true);
			AnimalInfo[4].SetActive(true);
			LevelToOpen [3].SetActive (true);
			LeveltextStatment[3].SetActive(true);
		}
		if (MadLevel.arguments == "A5") {
			Player_On.transform.position = Player_Position[4].transform.position;
			AnimalInfo[5].SetActive(true);
			AnimalInfo[6].SetActive(true);
			LevelToOpen [4].SetActive (true);
			LeveltextStatment[4].SetActive(true);
		}
		if (MadLevel.arguments == "A6") {
			Player_On.transform.position = Player_Position[5].transform.position;
			AnimalInfo[7].SetActive(true);
			AnimalInfo[8].SetActive(true);
			LevelToOpen [5].SetActive (true);
			LeveltextStatment[5].SetActive(true);
		}
		if (MadLevel.arguments == "A7") {
			Player_On.transform.position = Player_Position[6].transform.position;
			AnimalInfo[9].SetActive(true);
			AnimalInfo[10].SetActive (true);
			LevelToOpen [6].SetActive (true);
			LeveltextStatment[6].SetActive(true);
		}
		if (MadLevel.arguments == "A8") {
			Player_On.transform.position = Player_Position[7].transform.position;
			AnimalInfo[11].SetActive(true);
			AnimalInfo[12].SetActive(true);
			// A8 also re-enables AnimalInfo[7], the same entry A6 shows.
			AnimalInfo[7].SetActive(true);
			LevelToOpen [7].SetActive (true);
			LeveltextStatment[7].SetActive(true);
		}
		if (MadLevel.arguments == "A9") {
			Player_On.transform.position = Player_Position[8].transform.position;
			AnimalInfo[13].SetActive(true);
			LevelToOpen [8].SetActive (true);
			LeveltextStatment[8].SetActive(true);
		}
		if (MadLevel.arguments == "A10") {
			Player_On.transform.position = Player_Position[9].transform.position;
			AnimalInfo[14].SetActive(true);
			AnimalInfo[15].SetActive(true);
			LevelToOpen [9].SetActive (true);
			LeveltextStatment[9].SetActive(true);
		}
		if (MadLevel.arguments == "A11") {
			Player_On.transform.position = Player_Position[10].transform.position;
			AnimalInfo[16].SetActive(true);
			AnimalInfo[17].SetActive(true);
			LevelToOpen [10].SetActive (true);
			LeveltextStatment[10].SetActive(true);
		}
		if (MadLevel.arguments == "A12") {
			// 120 seconds displays as 02:00.
			interval = 120;
			Player_On.transform.position = Player_Position[11].transform.position;
			AnimalInfo[18].SetActive(true);
			LevelToOpen [11].SetActive (true);
			LeveltextStatment[11].SetActive(true);
		}
		if (MadLevel.arguments == "A13") {
			Player_On.transform.position = Player_Position[12].transform.position;
			AnimalInfo[19].SetActive(true);
			LevelToOpen [12].SetActive (true);
			LeveltextStatment[12].SetActive(true);
		}
		if (MadLevel.arguments == "A14") {
			Player_On.transform.position = Player_Position[13].transform.position;
			AnimalInfo[20].SetActive(true);
			AnimalInfo[21].SetActive(true);
			LevelToOpen [13].SetActive (true);
			LeveltextStatment[13].SetActive(true);
		}
		if (MadLevel.arguments == "A15") {
			Player_On.transform.position = Player_Position[14].transform.position;
			AnimalInfo[22].SetActive(true);
			LevelToOpen [14].SetActive (true);
			LeveltextStatment[14].SetActive(true);
		}

	}


	//Buttons Sound
	void Play_ButtonClickSound()
	{

		// PlayClipAtPoint plays through its own temporary source, so the click does not replace
		// the looping clip on this object's AudioSource.
		AudioSource.PlayClipAtPoint(sound_touch, transform.position);
	}

	IEnumerator waitSeconds()
	{
		// WaitForSeconds uses scaled time, so this wait never ends while timeScale is 0.
		yield return new WaitForSeconds(0.1F);
	    audio.clip = defaultClip;
		audio.loop = true;
		audio.Play();
	}

	IEnumerator wait_strt(){
		StartCanvas.enabled = false;
		yield return new WaitForSeconds (1f);
		StartCanvas.enabled = true;

		// Uses the PlayerPrefs default of 0 when no total has been saved yet.
		txtScore.text = PlayerPrefs.GetInt ("TotalScore").ToString();

	}
	//Start Button
	public void Ok(){

		// A1 is the only level that shows an interstitial (placement 0) here; Nextlevel and
		// Restart use placements 1 and 2.
		if(MadLevel.arguments == "A1"){
		ConsoliAds.Instance.ShowInterstitial(0);
		}
		Play_ButtonClickSound ();
		// The countdown does not move until starttime is set here.
		starttime = true;
		Cfpp.SetActive (true);

		StartCanvas.enabled = false;

	}

	//Timer Decoration
	public string convertToHHMMSS(float seconds) {

		// The countdown happens here. Each call subtracts the frame time from interval, so time
		// only passes while Update calls this method, which it does when interval > 0 and
		// starttime is set. The seconds argument is the value from before this frame's
		// subtraction.
		interval -=Time.deltaTime;
		sec = Mathf.FloorToInt (interval);



		// Example with 125.7 s: seconds_por is 5.7, which becomes "05"; minutes is floor(125.7 /
		// 60) = 2, which becomes "02"; hours is 0 and adds nothing; the result is "02:05". Hours
		// only appear from 3600 s up.
		float seconds_por = seconds % 60;
		float minutes = Mathf.Floor((seconds % 3600) / 60);
		float hours = Mathf.Floor(seconds / 3600);

		string hoursText = hours == 0 ? string.Empty : doubleDigitFormat((uint)hours) + ":";
		string minutesText = minutes > 0 ? doubleDigitFormat((uint)minutes) : "00";
		// The uint casts drop fractions, so 59.9 displays as 59.
		string secondsText = seconds_por > 0 ? ":" + doubleDigitFormat((uint)seconds_por) : ":00";

		return hoursText + minutesText + secondsText;
	}

	string doubleDigitFormat(uint value) {
		// Pads single digits, so 7 becomes "07" and 12 stays "12"; three-digit values are returned
		// unchanged.
		if (value > 9) {
			return value.ToString();
		}

		return "0" + value.ToString();
	}



	void Update(){

		// GetKey is true on every frame the key is held; PauseButton's window checks stop a second
		// pause from opening.
		if (Input.GetKey (KeyCode.Escape)) {
			
			PauseButton ();

		}


		//run changes

		if (CFInput.GetButtonDown ("Jump")) {

			RunAdd = !RunAdd;
		}

		if (RunAdd) {

			// Sprinting only drains mana and raises the speed when an axis passes the 0.1 dead
			// zone and mana is positive. With no stick input the speed keeps its previous value.
			if ((CFInput.GetAxis ("Horizontal") > .1|| CFInput.GetAxis ("Horizontal") < -.1) || (CFInput.GetAxis ("Vertical") > .1 || CFInput.GetAxis ("Vertical") < -.1)) {

				if (Player_On.GetComponent<StatusC>().mana > 0) {
					// The drain is per frame, so a full 100 mana lasts 12,500 frames of sprinting.
					Player_On.GetComponent<StatusC>().mana -= .008f;

					Player_On.GetComponent<CharacterMotorC>().movement.maxForwardSpeed = 15;
				}
			}



		}

		if (!RunAdd) {

			// Walking speed 6 is applied every frame. Mana regenerates at the same per-frame rate
			// and can end slightly above 100, because the test runs before the addition.
			Player_On.GetComponent<CharacterMotorC>().movement.maxForwardSpeed = 6;
			if (Player_On.GetComponent<StatusC>().mana < 100) {
				Player_On.GetComponent<StatusC>().mana += .008f;

			}
		}


		//Quest Panel Animations
		if (playanim == true) {

			QuestCanvas.GetComponent<Animator>().Play("Left");

		}
		if (playanim == false) {

			QuestCanvas.GetComponent<Animator>().Play("Right");

		}
		//Timer

		if (interval > 0f && starttime) {


			// convertToHHMMSS lowers interval, so on the frame it drops below zero the timeout
			// branch below fires.
			Timetxt.text = convertToHHMMSS (interval);



		}


		//Failed Panel
		if (interval < 0f) {

			// Timeout runs only once, because interval is then set to 0, and 0 fails the < 0 test
			// on later frames.
			healthScriptP.GetComponent<HealthBarC>().enabled = false;
			Player_On.GetComponent<AttackTriggerC> ().enabled = false;
			Player_On.GetComponent<PlayerAnimationC> ().enabled = false;
			Player_On.GetComponent<PlayerInputControllerC> ().enabled = false;
			playanim = false;
			PanelFail.GetComponent<Animator> ().Play ("Up");
			interval = 0f;
			Timetxt.text = "00:00";
			StartCoroutine (wait_fail ());


		}
//Soldier Count
		ScoreLevel = PlayerPrefs.GetInt ("TotalScore");
		// Both result panels mirror TotalScore every frame, so the award from Wait_Success or from
		// a rewarded ad shows up without any extra call.
		LevelScore.text = ScoreLevel.ToString ();
		FailScore.text = ScoreLevel.ToString ();



		//player kill
		 
		if (PlayerDead) {

			// Same shutdown as the timeout, checked every frame for as long as PlayerDead stays
			// true.
			healthScriptP.GetComponent<HealthBarC>().enabled = false;
			Player_On.GetComponent<AttackTriggerC> ().enabled = false;
			Player_On.GetComponent<PlayerAnimationC> ().enabled = false;
			Player_On.GetComponent<PlayerInputControllerC> ().enabled = false;
			playanim = false;

			PanelFail.GetComponent<Animator> ().Play ("Up");
			StartCoroutine ("wait_fail");

		}



		// 1  ///training lvl

		if(MadLevel.arguments == "A1"){
			// Each level branch sets its skybox and counter labels every frame. When the counts
			// exactly equal the target, it slows time and starts Wait_Success once. For example,
			// A4 needs Horse_Count and Goat_Count to be 2 at the same moment.
			RenderSettings.skybox = skybox [0];
			//soldier counting

			FoxLevel1T.text = Fox_Count.ToString ();
			if (Fox_Count ==1) {
				if (level == 0) {
					// A1 slows time to 0.6 and the other levels to 0.5; because Wait_Success waits
					// in scaled time, its waits stretch accordingly.
					Time.timeScale = 0.6f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}	
		}

		// 2 level

		if(MadLevel.arguments == "A2"){
			RenderSettings.skybox = skybox [1];

			//soldier counting

			CowLevel2T.text = Cow_Count.ToString ();
			if (Cow_Count == 2) {
				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}


		}

		//3 level
		if(MadLevel.arguments == "A3"){
			RenderSettings.skybox = skybox [2];

			//soldier counting

			HumanLevel3T.text = Human_Count.ToString ();
			if (Human_Count==4) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}


		}

		//4 level
		if(MadLevel.arguments == "A4"){

			HorseLevel4T.text = Horse_Count.ToString ();
			GoatLevel4T.text = Goat_Count.ToString ();
			RenderSettings.skybox = skybox [3];
			//soldier counting

			if ((Horse_Count ==2) && (Goat_Count ==2)) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}

		}

		// 5 level

		if(MadLevel.arguments == "A5"){

			GermanLevel5T.text = GermanShepherd.ToString ();
			HenLevel5T.text = Hen_Count.ToString ();
			RenderSettings.skybox = skybox [4];
			//soldier counting

			if ((Hen_Count ==2) && (GermanShepherd ==2))  {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}
			}

		}
		// 6 level

		if(MadLevel.arguments == "A6"){

			WolfLevel6T.text = Wolf_Count.ToString ();
			DachLevel6T.text = Dachshund_Count.ToString ();
			RenderSettings.skybox = skybox [5];
			//soldier counting

			if ((Wolf_Count ==2) && (Dachshund_Count ==2)) {
				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}



			}
		}
		// 7 level

		if(MadLevel.arguments == "A7"){
			RenderSettings.skybox = skybox [6];
				PigLevel7 .text = Pig_Count.ToString();
			SheepLevel7 .text = Sheep_Count.ToString();
			//soldier counting
				if ((Pig_Count ==2) && (Sheep_Count ==2)) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}

		// 8 level

		if(MadLevel.arguments == "A8"){
			RenderSettings.skybox = skybox [7];

			GoatLevel8T.text = Goat_Count.ToString ();
			CowLevel8T.text = Cow_Count.ToString ();

			//soldier counting

			if ((Goat_Count ==2) && (Cow_Count ==2)) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}
		//9 level
		if(MadLevel.arguments == "A9"){
			// A9, A10 and A15 reuse skybox[7] from A8.
			RenderSettings.skybox = skybox [7];

		    HumanLevel9T.text = Human_Count.ToString ();
			//soldier counting

			if (Human_Count==5) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}
		//10 level
		if(MadLevel.arguments == "A10"){
			
			// Only A10 dims the Di light; nothing here restores it, but a scene reload brings back
			// the value set in the scene.
			Di.GetComponent<Light> ().intensity = 0.4f;
			RenderSettings.skybox = skybox [7];
			HorseLevel10T.text = Horse_Count.ToString ();
			GoatsLevel10T.text = Goat_Count.ToString ();
			//soldier counting

			if ((Horse_Count == 2) && (Goat_Count==2)) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}
		//11 level
		if(MadLevel.arguments == "A11"){
			RenderSettings.skybox = skybox [8];

			SheepLevel11T.text = Sheep_Count.ToString ();

			FoxLevel11T.text = Fox_Count.ToString ();
			//soldier counting

			if ((Sheep_Count==2) && (Fox_Count ==2)) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}
		//12 level
		if(MadLevel.arguments == "A12"){
			RenderSettings.skybox = skybox [9];
			HorseLevel12T.text = Horse_Count.ToString ();
			//soldier counting

			if (Horse_Count==1) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}
		//13 level
		if(MadLevel.arguments == "A13"){
			RenderSettings.skybox = skybox [10];
			HumanLevel13T.text = Human_Count.ToString ();
			//soldier counting

			if (Human_Count ==5) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}

			}
		}
		//14 level
		if(MadLevel.arguments == "A14"){
			// A14 reuses skybox[5] from A6.
			RenderSettings.skybox = skybox [5];
			Germanlevel14T.text =GermanShepherd.ToString ();
			WolfLevel14T.text = Wolf_Count.ToString ();
			//soldier counting

			if ((GermanShepherd ==2) && (Wolf_Count ==2)) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}


			}
		}
		//15 level
		if(MadLevel.arguments == "A15"){
			RenderSettings.skybox = skybox [7];
			GoatsLevel15T.text = Goat_Count.ToString ();
			//soldier counting

			if (Goat_Count ==5) {

				if (level == 0) {
					Time.timeScale = 0.5f;
					playanim = false;
					StartCoroutine ("Wait_Success");	
					level=1;
				}


			}
		}


	}


	IEnumerator wait_fail()
	{
		// The fail window appears at once, and Cfpp is turned off 3 scaled seconds later.
		FailWind.enabled = true;
		yield return new WaitForSeconds (3f);
		Cfpp.SetActive (false);

	}
	IEnumerator Wait_Success()
	{
		// Clearing starttime freezes the countdown, so the timeout branch cannot fire during the
		// success sequence.
		starttime = false;
		PanelSuccess.GetComponent<Animator>().Play("Down");
		healthScriptP.GetComponent<HealthBarC>().enabled = false;
		Player_On.GetComponent<AttackTriggerC> ().enabled = false;
		Player_On.GetComponent<PlayerAnimationC> ().enabled = false;
		Player_On.GetComponent<PlayerInputControllerC> ().enabled = false;
		Player_On.GetComponent<Animation>().Play("attack");
		// With timeScale at 0.5, this wait takes 5 real seconds and the next one takes 2.
		yield return new WaitForSeconds (2.5f);

		Player_On.GetComponent<Animation>().Play("idle_02");


		yield return new WaitForSeconds (1);
		Cfpp.SetActive (false);

		// ScoreLevel was refreshed from TotalScore in Update, so the saved total goes up by 200;
		// for example, 400 becomes 600.
		PlayerPrefs.SetInt ("TotalScore", ScoreLevel + 200);

		ScoreLevel = PlayerPrefs.GetInt ("TotalScore");
		Time.timeScale = 1;
		StartCoroutine (Wait_SuccessShow ());

		// This runs right after Wait_SuccessShow starts rather than after its 0.5 s delay, so the
		// level is saved as completed before the window appears.
		MarkLevelCompleted();
	}
	public void animplay(){
		Play_ButtonClickSound ();
		playanim = !playanim;

	}
	public void Nextlevel(){
		ConsoliAds.Instance.ShowInterstitial(1);
		Play_ButtonClickSound ();
		PanelSuccess.GetComponent<Animator>().Play("Up");
		// Loads the "Madlevel" scene after 3 scaled seconds, which gives the panel's Up animation
		// time to play.
		StartCoroutine(Wait_SuccessDisable());
	}
		


	public void HomeButton(){
		Play_ButtonClickSound ();
  
			SceneManager.LoadScene ("MainMenu");
	}

	/// <summary>
	/// Half speed makes the 1 s wait last 2 real seconds before the fail window shows.
	/// </summary>
	IEnumerator Wait_FialWind(){
		Time.timeScale = 0.5f;
		yield return new WaitForSeconds (1f);
		FailWind.enabled = true;
		PanelFail.GetComponent<Animator> ().Play ("Up");

	}
	public void PauseButton(){
				Play_ButtonClickSound ();
				// Pausing only works when no start, success, fail or pause window is showing.
				if ((!SuccessWind.enabled) && (!FailWind.enabled) && (!PauseWind.enabled) && (!StartCanvas.enabled)) {
					PanelPause.GetComponent<Animator> ().Play ("Right");
					PauseWind.enabled = true;
					Cfpp.SetActive (false);
					healthScriptP.GetComponent<HealthBarC> ().enabled = false;
					// Started by name so that Resume can stop it with StopCoroutine(string), which
					// only matches coroutines started by name.
					StartCoroutine ("Wait_pauseCanvas");
				}

	}

	public void Restart(){
		ConsoliAds.Instance.ShowInterstitial(2);
		Play_ButtonClickSound ();
		// Reloading creates a new instance of this component, so counts, level and interval start
		// over, while TotalScore in PlayerPrefs carries over.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void RateUrl(){
		Play_ButtonClickSound ();
		// Opens a fixed address through the platform's default handler.
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.veldalix.anaconda.snake.io");

	}

	public void Resume(){

		Play_ButtonClickSound ();
		// Stopping the pending freeze matters when Resume is pressed before the pause animation
		// ends; without it, timeScale would drop to 0 after resuming.
		StopCoroutine ("Wait_pauseCanvas");
		PanelPause.GetComponent<Animator> ().Play ("Left");
		StartCoroutine (Wait_DisablePause ());

	}

	IEnumerator Wait_pauseCanvas(){
		// Waits for the length of the panel's Animation clip and then freezes time, so PanelPause
		// needs an Animation component with a clip as well as an Animator.
		yield return new WaitForSeconds (PanelPause.GetComponent<Animation>().clip.length);
	    Time.timeScale = 0;

	}
	IEnumerator Wait_DisablePause(){

		// timeScale must return to 1 before the wait, because WaitForSeconds uses scaled time and
		// would never finish at 0.
		Time.timeScale = 1;
		yield return new WaitForSeconds (PanelPause.GetComponent<Animation> ().clip.length);
		healthScriptP.GetComponent<HealthBarC>().enabled = true;
		Cfpp.SetActive (true);
		PauseWind.enabled = false;

	}


	IEnumerator Wait_SuccessShow(){

		yield return new WaitForSeconds (0.5f);
		SuccessWind.enabled = true;
	}

	IEnumerator Wait_SuccessDisable()
	{
		yield return new WaitForSeconds (3f);
		// Runs after 3 scaled seconds, so it would never run while timeScale is 0.
		SceneManager.LoadScene ("Madlevel");
	}

    //madlevel

	private void MarkLevelCompleted()
	{
		// Saves completion for the current level and sets the completed flag that WaitForAnimation
		// reads.
		MadLevelProfile.SetCompleted(MadLevel.currentLevelName,true);
		completed = true; 
	}

	//rewarded video//////////////////
	public void watchVideo(){
		Play_ButtonClickSound ();
		ShowAd("rewardedVideo");
	}
	public void ifVideoWatched(){
		// Adds 200 to the saved total and refreshes the start-canvas label; for example, 1000
		// becomes 1200.
		int totalscore = PlayerPrefs.GetInt("TotalScore");
		PlayerPrefs.SetInt("TotalScore",totalscore+200);
		txtScore.text =  PlayerPrefs.GetInt ("TotalScore").ToString();


	}

	public void ifVideoNotWatched(){

	}
	/// <summary>
	/// Nothing happens when the zone is not ready, so in that case there is no callback and no
	/// reward.
	/// </summary>
	public void ShowAd(string zone ="rewardedVideo")
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = AdCallbackHandler;

		if (Advertisement.IsReady(zone)) {

			Advertisement.Show(zone,options);
		}
	}

	/// <summary>
	/// Only Finished gives a reward; Skipped and Failed log a message and call the empty handler.
	/// </summary>
	void AdCallbackHandler(ShowResult result){
		switch (result) {
		case ShowResult.Finished:
			ifVideoWatched();
			break;
		case ShowResult.Skipped:
			Debug.Log ("Ad Skipped");
			ifVideoNotWatched();

			break;
		case ShowResult.Failed:
			Debug.Log ("Ad failed");
			ifVideoNotWatched();
			break;

		}	
	}

	//no madlevel
	IEnumerator WaitForAnimation()
	{
		// After 2 s, a completed level continues through the manager's extension if it can, else
		// loads the next Level in the group, else goes to level select. A level that is not
		// completed always goes to level select.
		yield return new WaitForSeconds (2f);
		if (completed == true) {
			if (MadLevel.hasExtension == true && MadLevel.CanContinue () == true) {
				MadLevel.Continue ();
			} else if (MadLevel.HasNextInGroup (MadLevel.Type.Level)) {
				MadLevel.LoadNextInGroup (MadLevel.Type.Level);
			} else {
				LoadLevelSelectScreen ();
			}
		} else {
			LoadLevelSelectScreen ();
		}

	}
		    

	public void LoadLevelSelectScreen()
	{

		// First looks for a level named "MainLevel". Failing that, it takes the lowest-order level
		// of type Other in the current group, and logs an error when there is none.
		if (MadLevel.activeConfiguration.FindLevelByName ("MainLevel") != null) {
			MadLevel.LoadLevelByName ("MainLevel");

		} else {

			string groupName = MadLevel.currentGroupName;
			MadLevelConfiguration.Group group = MadLevel.activeConfiguration.FindGroupByName(groupName);

			var levels = from level in MadLevel.activeConfiguration.levels where (level.groupId == @group.id && level.type == MadLevel.Type.Other) orderby level.order select level;
			MadLevelConfiguration.Level firstLevel = levels.FirstOrDefault();

			if (firstLevel != null) {
				MadLevel.LoadLevelByName (firstLevel.name);
			} else {
				Debug.LogError ("Cannot found level to get back to :-(");
			}

		}

	}
		
}

/*
 * Runs one scene's UI and the water pipe controls; other scripts reach it through the static
 * Instance set in Awake. Update polls Escape to toggle pause and turns the pipe each frame while
 * any of the four direction flags is set, and the button methods switch those flags. Pause, resume
 * and completion switch panels and set ScoringScript's timestop flag and audio mute. Completion
 * saves progress as LockLevel in PlayerPrefs, which Start reads to hide lock overlays. The
 * remaining methods load scenes, quit, share or open a web page.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

/// <summary>
/// One manager a scene for pause, completion, unlocking, level loading and the water
/// cannon controls.
/// </summary>
public class GUIMANAGER : MonoBehaviour {
	private static GUIMANAGER instance;
	public static GUIMANAGER Instance
	{
		get { return instance; }
	}

	public Text RemainingTimeText;
	public GameObject gameover;
	public GameObject pausemenuepaneel;
	public GameObject levelcomplete;
	public GameObject gameplay;
	public GameObject carmain;
	public GameObject Firebtns;
	public GameObject gameplaybtns;
	public GameObject carstop;
	public GameObject waterpipe;
	public Slider FireSlider;
	public float TimingForWater;

	private bool firstCompletion = true;
	public GameObject unLock2;
	public GameObject unLock3;
	public GameObject unLock4;
	public GameObject unLock5;
	public GameObject unLock6;
	public GameObject[] LevelLocked;
	public GameObject loading;
	/// <summary>
	/// Each flag is set true by its matching ...dd method (leftdd, rightdd, updd, downdd) and false
	/// by the plain one (left, right, up, down), and Update reads all four every frame.
	/// </summary>
	public bool left1;
	public bool right1;
	public bool up1;
	public bool down1;

	/// <summary>
	/// Update scales this by Time.deltaTime, so it acts as degrees per second: 45 turns the pipe
	/// 1.5 degrees in one frame at 30 fps.
	/// </summary>
	public float fountainspeed;
	public bool isPaused;

	/// <summary>
	/// While true, Escape toggles pause; level1complete sets it false.
	/// </summary>
	public bool levelcg=true;
	public bool isPas;
	public GameObject loadig;
	public GameObject pannel1;
	public GameObject pannel2;

	void Awake(){
		
		// The last instance to wake replaces the one kept from the scene before and becomes
		// Instance; other scripts reach the panels through it.
		if (instance != null)
			Destroy (instance.gameObject);
		instance =this;
		DontDestroyOnLoad (this);
	}

	// Use this for initialization
	void Start () {
	
		// Scenes 3 and 6 start the fire slider at 100.
		if (Application.loadedLevel == 3) {
			FireSlider.value=100;
		}
		if (Application.loadedLevel == 6)
		{
			FireSlider.value=100;
		}
		// LockLevel reads as 1 when never saved, so every lock stays shown; a stored 4 hides locks
		// 2 to 4 and leaves 5 and 6 shown.
		if (PlayerPrefs.GetInt("LockLevel",1)>=2)
		{
			GUIMANAGER.Instance.unLock2.SetActive(false);
		}
		if (PlayerPrefs.GetInt("LockLevel",1)>=3)
		{
			GUIMANAGER.Instance.unLock3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("LockLevel",1)>=4)
		{
			GUIMANAGER.Instance.unLock4.SetActive(false);
		}
		if (PlayerPrefs.GetInt("LockLevel",1)>=5)
		{
			GUIMANAGER.Instance.unLock5.SetActive(false);
		}
		if (PlayerPrefs.GetInt("LockLevel",1)>=6)
		{
			GUIMANAGER.Instance.unLock6.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (levelcg)
		{
			// isPaused picks the branch, and the else-if keeps one Escape press from both pausing
			// and resuming in the same frame.
			if (Input.GetKeyDown (KeyCode.Escape) && isPaused == false) {
				isPaused = true;
					pause ();

			} else if (Input.GetKeyDown (KeyCode.Escape) && isPaused == true) {
				isPaused = false;
				resume ();

			}

		}
			// Rotations are about the pipe's own axes: left and right turn it in opposite
			// directions around z, up and down around x, so holding both of a pair cancels out.
			if (left1) {
				waterpipe.transform.Rotate (Vector3.forward*fountainspeed*Time.deltaTime);
			}
			if (left1==false) {
				waterpipe.transform.Rotate (Vector3.forward*0f*Time.deltaTime);
			}
			

			if (right1) {
				waterpipe.transform.Rotate(Vector3.back*fountainspeed*Time.deltaTime);
			}
			if (right1==false) {
				waterpipe.transform.Rotate(Vector3.back*0f*Time.deltaTime);
			}
			if (up1) {
				waterpipe.transform.Rotate(Vector3.left*fountainspeed*Time.deltaTime);
			}
			if (up1==false) {
				waterpipe.transform.Rotate(Vector3.left*0f*Time.deltaTime);
			}
			
			if (down1) {
				waterpipe.transform.Rotate(Vector3.right*fountainspeed*Time.deltaTime);
			}
			if (down1==false) {
				waterpipe.transform.Rotate(Vector3.right*0f*Time.deltaTime);
			}
		

	}
	/// <summary>
	/// Swaps the gameplay panels for the pause panel, clears timestop, mutes the scoring object's
	/// audio and shows an ad; resume reverses all of it except the ad. Time.timeScale is left
	/// unchanged.
	/// </summary>
	public void pause(){
		ScoringScript.ScoringInstance.timestop=false;
		pausemenuepaneel.SetActive (true);
		gameplay.SetActive (false);
		carmain.SetActive (false);
		carstop.SetActive (false);
		ScoringScript.ScoringInstance.GetComponent<AudioSource> ().mute = true;
		ShowAds.ShowUnityadd();
		Debug.Log ("ad is coming");

	}
	public void resume(){
		ScoringScript.ScoringInstance.timestop=true;
		pausemenuepaneel.SetActive (false);
		gameplay.SetActive (true);
		carmain.SetActive (true);
		carstop.SetActive (true);
		ScoringScript.ScoringInstance.GetComponent<AudioSource> ().mute = false;


	}
	/// <summary>
	/// The ad call runs at once, while the scene load waits 2 seconds through Invoke.
	/// </summary>
	public void menue(){
		loadig.SetActive (true);
		Invoke ("load", 2f);

		ShowAds.ShowStartApp();
	
	}
	public void load(){
		Application.LoadLevel ("MainMenue");

	}
	public void level1complete(){


		// Together these stop Escape from pausing or resuming once the level is complete.
		GUIMANAGER.Instance.isPaused = true;
        levelcg=false;
		// Only the first completion this component handles shows the ad and changes Minutes.
		if (firstCompletion)
		{
			firstCompletion=false;

		
			Debug.Log ("ad is coming");
			ShowAds.ShowHeyzapp();
			ScoringScript.ScoringInstance.Minutes=1000f;
		}

		carmain.SetActive (false);
		levelcomplete.SetActive(true);
		gameplay.SetActive(false);
		carstop.SetActive(false);

		ScoringScript.ScoringInstance.GetComponent<AudioSource>().mute=true;
		// Completing scene N raises LockLevel to N and hides lock N right away, matching the
		// thresholds read in Start.
		if (Application.loadedLevel==2)
		
			{
			// Mathf.Max keeps progress from going back: finishing scene 2 with LockLevel already 5
			// writes 5 again.
			PlayerPrefs.SetInt("LockLevel",Mathf.Max(2,PlayerPrefs.GetInt("LockLevel",1)));
			GUIMANAGER.Instance.unLock2.SetActive(false);
		}
		if (Application.loadedLevel==3)
			
		{
			PlayerPrefs.SetInt("LockLevel",Mathf.Max(3,PlayerPrefs.GetInt("LockLevel",1)));
			GUIMANAGER.Instance.unLock3.SetActive(false);
		}
		if (Application.loadedLevel==4)
			
		{
			PlayerPrefs.SetInt("LockLevel",Mathf.Max(4,PlayerPrefs.GetInt("LockLevel",1)));
			GUIMANAGER.Instance.unLock4.SetActive(false);
		}
		if (Application.loadedLevel==5)
			
		{
			PlayerPrefs.SetInt("LockLevel",Mathf.Max(5,PlayerPrefs.GetInt("LockLevel",1)));
			GUIMANAGER.Instance.unLock5.SetActive(false);
		}	
		if (Application.loadedLevel==6)
			
		{
			PlayerPrefs.SetInt("LockLevel",Mathf.Max(6,PlayerPrefs.GetInt("LockLevel",1)));
			GUIMANAGER.Instance.unLock6.SetActive(false);
		}
	}
	public void OnRestart()
	{	
		
		// Resets time scale to 1 before reloading the current scene by index.
		UnityEngine.Time.timeScale = 1.0f;
		
		Application.LoadLevel (Application.loadedLevel);
		GameObject.FindGameObjectWithTag("Player").GetComponent<ScoringScript>().enabled=true;

		
	}
	public void onNextLevel(){
		Time.timeScale=1;
		// Scene 6 wraps to scene 1; any other index advances by one, so scene 4 loads 5.
		if (Application.loadedLevel==6) {
			Application.LoadLevel(1);
			}
		else{
			Application.LoadLevel(Application.loadedLevel+1);
			}
			}
	/// <summary>
	/// Each levelN method loads the scene of that name and shows the loading panel.
	/// </summary>
	public void level1()
	{

		loading.SetActive(true);
		Application.LoadLevel("level1");
	}
	public void level2()
	{
		Application.LoadLevel("level2");
		loading.SetActive(true);
	}
	public void level3()
	{
		Application.LoadLevel("level3");
		loading.SetActive(true);
	}
	public void level4()
	{
		Application.LoadLevel("level4");
		loading.SetActive(true);
	}
	public void level5()
	{
		Application.LoadLevel("level5");
		loading.SetActive(true);
	}
	public void level6()
	{
		Application.LoadLevel("level6");
		loading.SetActive(true);
	}
	public void left(){
		left1=false;
	}
	public void right(){
		right1=false;
	}
	public void up(){
		up1=false;
	}
	public void down(){
		down1=false;
	}
	public void leftdd(){
		left1=true;
	}
	public void rightdd(){
		right1=true;
	}
	public void updd(){
		up1=true;
	}
	public void downdd(){
		down1=true;
	}
	/// <summary>
	/// panel1 and panel2 each show one panel and hide the other.
	/// </summary>
	public void panel1(){
		pannel1.SetActive (true);
		pannel2.SetActive (false);
	}
	public void panel2(){
		pannel1.SetActive (false);
		pannel2.SetActive (true);
	}
	public void yes(){
		Application.Quit ();
	}
	public void no(){
		GameManager.Instance.mainstate=GameManager.MainStates.MENU;
	}
	public void share(){ 
		SocialNetworks.ShareURL ("Super Heroes Emergency Rescue", "https://play.google.com/store/apps/details?id=com.milevio.superheroes.emergency.rescue");
	}
	public void more(){ 
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=MileVio");
	}
}

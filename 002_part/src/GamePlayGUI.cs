/*
 * Draws the in-game touch HUD and the pause, failure and completion dialogs with Unity's
 * immediate-mode GUI, and runs a small state machine held in the static gameState. Start caches
 * the screen size, builds layout rectangles from it and loads button textures from Resources into
 * the inspector-assigned styles. OnGUI then checks the weapon script for completion or zero health
 * and dispatches on gameState to the HUD or one of the dialogs. Update advances two timers once
 * the mission is flagged complete; the HUD uses them for a banner and a blinking prompt. A
 * collision with an object tagged "Bul" also ends play as failed.
 */
using UnityEngine;

[System.Serializable]
public class GamePlayGUI : MonoBehaviour {
	public HelicopterControlScript HelicopterScript;
	public Helicopter_Weapon_Script HelicopterWeaponScript;
	/// <summary>
	/// Screen size read once in Start; every rectangle is a fraction of it, mostly of the width so
	/// buttons stay square, so a resolution change after Start is not picked up.
	/// </summary>
	private float w;
	private float h;
	private Rect MissileBtnRect;
	private Rect DropBombBtnRect;
	public GUIStyle ForwardBtnStyle;
	public GUIStyle BackwardBtnStyle;
	public GUIStyle GunBtnStyle;
	public GUIStyle MissileBtnStyle;
	public GUIStyle RocketsBtnStyle;
	public GUIStyle DropBombsBtnStyle;
	public AudioClip TargetLockedClip;
	public GUIStyle PauseBtnStyle;
	private Rect DialogBoxRect;
	private Texture2D DialogBgTex;
	private Texture2D DialogBoxTex;
	private Texture2D AccomplishedTex;
	private Texture2D FailedTex;
	private Texture2D PausedTex;
	public GUIStyle RestartBtnStyle;
	public GUIStyle MenuBtnStyle;
	public GUIStyle ResumeBtnStyle;
	private Texture2D MissionCompleteTex;
	private Texture2D TapToFinishTex;
	public GUIStyle TransparentStyle;
	private bool MissionCompleted;
	private float MissionCmpltTimer;
	private float TapTimer;
	/// <summary>
	/// With TapTimer wrapping at 0.8 s, the "tap to finish" prompt shows for the first 0.4 s of
	/// each cycle and is hidden for the rest.
	/// </summary>
	private float TapTimerDelay = 0.4f;
	/// <summary>
	/// Read from AppLevelData in Start; only rank 2 gets the missile and bomb buttons.
	/// </summary>
	private int HelicopterRank;
	public GameObject ExplosionPrefab;
	public GameObject ExplosionPrefab1;
	public Transform mTransform;
	public GameObject gunshipheli;
	/// <summary>
	/// Static, so the value outlives a scene reload; Start resets it to PLAY so a reloaded level
	/// does not open in the FAILED or COMPLETED dialog.
	/// </summary>
	public static GameStates gameState = GameStates.PLAY;
	public HelicopterControlScript script;

	public virtual void  Start (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		w = Screen.width;
		h = Screen.height;
		// The restart buttons reload the scene without touching timeScale, so a level restarted
		// from the pause or failed dialog would otherwise stay frozen at 0.
		Time.timeScale = 1.0f;
		gameState = GameStates.PLAY;
		HelicopterRank = AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter];
		// Example at 1280x720: x = 0.61*1280 = 780.8, y = 720 - 0.14*1280 = 540.8, and both sides
		// are 128, a square anchored near the bottom edge.
		MissileBtnRect = new Rect(w * 0.61f,h - w * 0.14f,w * 0.1f,w * 0.1f);
		DropBombBtnRect = new Rect(w * 0.48f, h - w * 0.14f, w * 0.1f, w * 0.1f);
		// The styles must be assigned in the inspector; if an asset is missing or is not a
		// Texture2D, the cast yields null and that state has no background.
		ForwardBtnStyle.normal.background = Resources.Load("GamePlay/Forward_Off") as Texture2D;
		ForwardBtnStyle.hover.background = Resources.Load("GamePlay/Forward_On") as Texture2D;
		ForwardBtnStyle.active.background = Resources.Load("GamePlay/Forward_On") as Texture2D;
		BackwardBtnStyle.normal.background = Resources.Load("GamePlay/Backward_Off") as Texture2D;
		BackwardBtnStyle.hover.background = Resources.Load("GamePlay/Backward_On") as Texture2D;
		BackwardBtnStyle.active.background = Resources.Load("GamePlay/Backward_On") as Texture2D;
		GunBtnStyle.normal.background = Resources.Load("GamePlay/MachineGun_Off") as Texture2D;
		GunBtnStyle.hover.background = Resources.Load("GamePlay/MachineGun_On") as Texture2D;
		GunBtnStyle.active.background = Resources.Load("GamePlay/MachineGun_On") as Texture2D;
		RocketsBtnStyle.normal.background = Resources.Load("GamePlay/Rockets_Off") as Texture2D;
		RocketsBtnStyle.hover.background = Resources.Load("GamePlay/Rockets_On") as Texture2D;
		RocketsBtnStyle.active.background = Resources.Load("GamePlay/Rockets_On") as Texture2D;
		DropBombsBtnStyle.normal.background = Resources.Load("GamePlay/DropBombs_Off") as Texture2D;
		DropBombsBtnStyle.hover.background = Resources.Load("GamePlay/DropBombs_On") as Texture2D;
		DropBombsBtnStyle.active.background = Resources.Load("GamePlay/DropBombs_On") as Texture2D;
		MissileBtnStyle.normal.background = Resources.Load("GamePlay/Missiles_Off") as Texture2D;
		MissileBtnStyle.hover.background = Resources.Load("GamePlay/Missiles_On") as Texture2D;
		MissileBtnStyle.active.background = Resources.Load("GamePlay/Missiles_On") as Texture2D;
		PauseBtnStyle.normal.background  = Resources.Load("GamePlay/Pause_Off") as Texture2D;
		PauseBtnStyle.hover.background  = Resources.Load("GamePlay/Pause_On") as Texture2D;
		PauseBtnStyle.active.background  =  Resources.Load("GamePlay/Pause_On") as Texture2D;
		// Centred box 0.7w wide and 0.35w tall; at 1280x720 it is x = 192, y = 360 - 224 = 136,
		// 896 by 448.
		DialogBoxRect = new Rect(w * 0.5f - w * 0.35f, h * 0.5f - w * 0.175f, w * 0.7f, w * 0.35f);
		DialogBgTex = Resources.Load("GamePlay/dialog_bg") as Texture2D;
		DialogBoxTex = Resources.Load("GamePlay/level_box") as Texture2D;
		AccomplishedTex = Resources.Load("GamePlay/Accomplished_title") as Texture2D;
		FailedTex = Resources.Load("GamePlay/Failed_title") as Texture2D;
		PausedTex = Resources.Load("GamePlay/Pause_title") as Texture2D;
		RestartBtnStyle.normal.background = Resources.Load("GamePlay/restart_off") as Texture2D;
		RestartBtnStyle.hover.background = Resources.Load("GamePlay/restart_on") as Texture2D;
		RestartBtnStyle.active.background = Resources.Load("GamePlay/restart_on") as Texture2D;
		MenuBtnStyle.normal.background =Resources.Load("GamePlay/home_off") as Texture2D;
		MenuBtnStyle.hover.background =Resources.Load("GamePlay/home_on") as Texture2D;
		MenuBtnStyle.active.background =Resources.Load("GamePlay/home_on") as Texture2D;
		ResumeBtnStyle.normal.background =Resources.Load("GamePlay/resume_off")as Texture2D;
		ResumeBtnStyle.hover.background =Resources.Load("GamePlay/resume_on")as Texture2D;
		ResumeBtnStyle.active.background =Resources.Load("GamePlay/resume_on")as Texture2D;
		MissionCompleteTex = Resources.Load("GamePlay/MissionComplete") as Texture2D;
		TapToFinishTex = Resources.Load("GamePlay/TapToFinish") as Texture2D;
		TransparentStyle.normal.background = Resources.Load("GamePlay/Transparent") as Texture2D;
		TransparentStyle.active.background = Resources.Load("GamePlay/Transparent") as Texture2D;
	}
	
	public virtual void Update (){
		if(MissionCompleted) {
			// Scaled deltaTime, so the timers stand still whenever timeScale is 0.
			MissionCmpltTimer += Time.deltaTime;
			TapTimer += Time.deltaTime;
		}
	}
	
	public virtual void  OnGUI (){
		// True when TargetObjects.Length is zero, so the mission counts as complete once every
		// target object is gone; this runs on every OnGUI event, not once.
		if(HelicopterWeaponScript.No_of_Targets == (HelicopterWeaponScript.No_of_Targets - HelicopterWeaponScript.TargetObjects.Length)) {
			// "Level" keeps the highest unlocked scene index and is only raised, so replaying an
			// earlier level never lowers it; since this check repeats every GUI event, the guard
			// also limits the save to the first pass.
			if(PlayerPrefs.GetInt("Level", 1) < Application.loadedLevel + 1) {
				PlayerPrefs.SetInt("Level", Application.loadedLevel + 1);
				// Finishing scene index 3 also writes 0 under the MI24 lock key.
				if(Application.loadedLevel == 3)
					PlayerPrefs.SetInt(AppLevelData.MI24_LOCKED_KEY, 0);
				PlayerPrefs.Save();
			}
			MissionCompleted = true;
		}
		else if(HelicopterWeaponScript.HealthValue <= 0) {
			Time.timeScale = 0.0f;
			gameState = GameStates.FAILED;
		}
		// OnGUI runs for several events per frame, such as layout, repaint and input, so this
		// dispatch and the drawing it calls repeat for each.
		switch(gameState) {
		case GameStates.PLAY:
			audio.mute = false;
			// Forcing timeScale back to 1 here is what lets the Resume button unpause by changing
			// gameState alone.
			Time.timeScale = 1.0f;
			GamePlayButtons();
			break;
		case GameStates.PAUSED:
			audio.mute = true;
			PausedDialog();
			break;
		case GameStates.FAILED:
			audio.mute = true;
			FailedDialog();
			break;
		case GameStates.COMPLETED:
			audio.mute = true;
			AccomplishedDialog();
			break;
		}
	}
	
	public virtual void  GamePlayButtons (){
		// Top-right pause button; freezing time stops physics and both completion timers until
		// play resumes.
		if(GUI.Button(new Rect(w * 0.94f, h * 0.01f, w * 0.05f, w * 0.039f), "", PauseBtnStyle)) {
			gameState = GameStates.PAUSED;
			Time.timeScale = 0.0f;
		}
		if(GUI.RepeatButton(new Rect(w * 0.04f, h - w * 0.16f, w * 0.13f, w * 0.13f), "", ForwardBtnStyle)) {
		}
		if(GUI.RepeatButton(new Rect(w * 0.2f, h - w * 0.13f, w * 0.1f, w * 0.1f), "", BackwardBtnStyle)) {
		}
		if(GUI.RepeatButton(new Rect(w * 0.87f, h - w * 0.14f, w * 0.1f, w * 0.1f), "", GunBtnStyle)) {
		}
		if(GUI.RepeatButton(new Rect(w * 0.74f, h - w * 0.14f, w * 0.1f, w * 0.1f), "", RocketsBtnStyle)) {
		}
		if(HelicopterRank == 2) {
			// Inside the group, rectangles are relative to MissileBtnRect, and the button's height
			// uses the width to stay square.
			GUI.BeginGroup(MissileBtnRect);
			if(GUI.Button(new Rect(0, 0, MissileBtnRect.width, MissileBtnRect.width), "", MissileBtnStyle))
				HelicopterWeaponScript.FireMissile();
			// The remaining missile count is drawn over the button's upper-right corner.
			GUI.Label(new Rect(MissileBtnRect.width * 0.7f, MissileBtnRect.height * 0.1f,
			                   MissileBtnRect.width * 0.3f, MissileBtnRect.width * 0.3f),	"" + HelicopterWeaponScript.GuidedMissileCount);
			GUI.EndGroup();
			GUI.BeginGroup(DropBombBtnRect);
			if(GUI.Button(new Rect(DropBombBtnRect.width * 0.001f, DropBombBtnRect.height * 0.01f, DropBombBtnRect.width,
				DropBombBtnRect.width), "",DropBombsBtnStyle)) {
				// The clip plays at 0.7 volume through this object's AudioSource, before
				// AlliedAttack is called.
				audio.PlayOneShot(TargetLockedClip, 0.7f);
				HelicopterWeaponScript.AlliedAttack();
			}
			GUI.Label(new Rect(DropBombBtnRect.width * 0.7f, DropBombBtnRect.height * 0.2f, DropBombBtnRect.width * 0.3f,
			                   DropBombBtnRect.width * 0.3f), "" + HelicopterWeaponScript.DropBombsCount);
			GUI.EndGroup();
		}
		if(MissionCompleted == true) {
			// Banner shows for the first 2 seconds after completion is detected.
			if(MissionCmpltTimer < 2)
				GUI.DrawTexture(new Rect(w * 0.5f-w * 0.2f, h * 0.01f, w * 0.4f, w * 0.03f), MissionCompleteTex);
			// Trace: TapTimer 0 to 0.4 draws the prompt, 0.4 to 0.8 draws nothing, and at 0.8 or
			// more it resets to 0, giving the blink.
			if(TapTimer < TapTimerDelay )
				GUI.DrawTexture(new Rect(w * 0.5f - w * 0.1f, h * 0.06f, w * 0.2f, w * 0.02f), TapToFinishTex);
			else {
				if(TapTimer >= 0.8f)
					TapTimer = 0;
			}
			// Invisible button over the banner area; tapping it switches to the completion dialog.
			if(GUI.Button(new Rect(w * 0.5f-w * 0.15f, h * 0.04f, w * 0.3f, w * 0.06f), "", TransparentStyle))
				gameState = GameStates.COMPLETED;
		}
	}
	
	/// <summary>
	/// Dims the whole screen, then draws the box and its title and buttons in coordinates relative
	/// to DialogBoxRect.
	/// </summary>
	public virtual void  AccomplishedDialog (){
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);
		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, 0, DialogBoxRect.width, DialogBoxRect.height), DialogBoxTex);
		GUI.DrawTexture(new Rect(DialogBoxRect.width * 0.3f, DialogBoxRect.height * 0.01f,
		                         DialogBoxRect.width * 0.5f, DialogBoxRect.width * 0.05f), AccomplishedTex);
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.25f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f,
			DialogBoxRect.width * 0.1f), "", RestartBtnStyle)) {
			// Reloads the current scene; Start of the new instance restores timeScale and
			// gameState.
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.60f, DialogBoxRect.height * 0.47f, DialogBoxRect.width * 0.2f,
			DialogBoxRect.width * 0.125f), "", MenuBtnStyle)) {
			// timeScale carries across scene loads, so it is restored before going to the main
			// menu.
			Time.timeScale = 1.0f;
			Application.LoadLevel("MainMenu");
		}
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Needs a collider and a rigidbody on this object or the other one to fire; only objects
	/// tagged "Bul" count. Setting FAILED makes the next OnGUI show the failed dialog.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision  collision  ){
		if(collision.gameObject.tag.Equals("Bul")){
			gameState = GameStates.FAILED;
			this.audio.mute =true;
			// Both explosion prefabs are spawned at mTransform's pose before the gunship object is
			// deactivated.
			Instantiate(ExplosionPrefab,mTransform.position,mTransform.rotation);
			Instantiate(ExplosionPrefab1,mTransform.position,mTransform.rotation);
			gunshipheli.SetActive(false);
		}
	}
	
	/// <summary>
	/// Same layout as the completion dialog with the failed title; it is reached through zero
	/// health or a "Bul" collision.
	/// </summary>
	public virtual void  FailedDialog (){
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);
		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, 0, DialogBoxRect.width, DialogBoxRect.height), DialogBoxTex);
		GUI.DrawTexture(new Rect(DialogBoxRect.width * 0.3f, DialogBoxRect.height * 0.01f,
		                         DialogBoxRect.width * 0.5f, DialogBoxRect.width * 0.05f), FailedTex);
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.25f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f,
		                       DialogBoxRect.width * 0.1f), "", RestartBtnStyle)) {
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.60f, DialogBoxRect.height * 0.47f, DialogBoxRect.width * 0.2f,
		                       DialogBoxRect.width * 0.125f), "", MenuBtnStyle)) {
			Time.timeScale = 1.0f;
			Application.LoadLevel("MainMenu");
		}
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Unlike the other dialogs it has three buttons, with Resume on the left and the others
	/// shifted right to fit.
	/// </summary>
	public virtual void  PausedDialog (){
		GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);
		GUI.BeginGroup(DialogBoxRect);
		GUI.DrawTexture(new Rect(0, 0, DialogBoxRect.width, DialogBoxRect.height), DialogBoxTex);
		GUI.DrawTexture(new Rect(DialogBoxRect.width * 0.3f, DialogBoxRect.height * 0.01f,
		                         DialogBoxRect.width * 0.5f, DialogBoxRect.width * 0.05f), PausedTex);
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.13f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f,
		                       DialogBoxRect.width * 0.1f), "",ResumeBtnStyle)) {
			// Only the state changes here; on the next event the PLAY case unmutes audio and
			// restores timeScale.
			gameState = GameStates.PLAY;
		}
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.41f, DialogBoxRect.height * 0.5f, DialogBoxRect.width * 0.2f,
		                       DialogBoxRect.width * 0.1f), "", RestartBtnStyle)) {
			Application.LoadLevel(Application.loadedLevel);
		}
		if(GUI.Button(new Rect(DialogBoxRect.width * 0.68f, DialogBoxRect.height * 0.47f, DialogBoxRect.width * 0.2f,
		                       DialogBoxRect.width * 0.125f), "", MenuBtnStyle)) {
			Time.timeScale = 1.0f;
			Application.LoadLevel("MainMenu");
		}
		GUI.EndGroup();
	}
}

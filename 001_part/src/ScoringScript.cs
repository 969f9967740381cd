using UnityEngine;
using AssemblyCSharp;

/// <summary>
/// The level timer, on the "Player"-tagged truck beside the level music. Minutes counts down while
/// timestop is true; at zero the gameover panel shows, its slide starts and the timer stops.
/// </summary>
public class ScoringScript : MonoBehaviour {
	private static ScoringScript instance;
	public static ScoringScript ScoringInstance
	{
		get { return instance; }
	}

	public bool timestop = true;
	public float Minutes;

	void Awake(){
		instance =this;
	}

	void Update () {
		if (timestop) {
			Minutes -= Time.deltaTime / 60f;
		}
		if (Minutes <= 0) {
			Minutes = 0;
			GUIMANAGER.Instance.gameover.SetActive (true);
			StaticClass.gameovershashka = true;
			enabled = false;
		}
		int seconds = (int)(Minutes * 60);
		GUIMANAGER.Instance.RemainingTimeText.text = seconds / 60 + ":" + (seconds % 60).ToString ("00");
	}
}

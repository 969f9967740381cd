/*
 * Keeps the last awakened GameManager in a static property, with its menu state.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	private static GameManager instance;
	public static GameManager Instance
	{
		get { return instance; }
	}

	public enum MainStates { MENU }
	public MainStates mainstate;

	void Awake(){
		instance =this;
	}
}

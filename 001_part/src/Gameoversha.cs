using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;
public class Gameoversha : MonoBehaviour {
	public GameObject gameovershah;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// While the flag is set the panel moves down 10 units each frame; once y reaches 0 or
		// below it snaps to the origin and the flag is cleared.
		if (AssemblyCSharp.StaticClass.gameovershashka == true) {//down
			RectTransform rectT = gameovershah.GetComponent<RectTransform>();
			rectT.localPosition -= new Vector3 (0, 10, 0);


			if (gameovershah.GetComponent<RectTransform> ().localPosition.y <= 0) {
				StaticClass.gameovershashka=false;
				gameovershah.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
			}

		} 
	}
}

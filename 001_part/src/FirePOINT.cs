/*
 * When a collider tagged BusTrigger enters this object's trigger, turns on fountain, camture and
 * followcame, turns off maincam, and swaps GUIMANAGER's gameplay and car panels for its fire
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class FirePOINT : MonoBehaviour {

	public GameObject fountain;
	public GameObject camture;
	public GameObject maincam;
	public GameObject followcame;
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

		
	}

	void OnTriggerEnter(Collider col)

	{
		
		if (col.gameObject.tag == "BusTrigger") {
			fountain.SetActive(true);
			camture.SetActive(true);
			maincam.SetActive(false);
			followcame.SetActive(true);
			
			GUIMANAGER.Instance.Firebtns.SetActive(true);
			GUIMANAGER.Instance.gameplaybtns.SetActive(false);
			GUIMANAGER.Instance.carstop.SetActive(false);
				GUIMANAGER.Instance.carmain.SetActive(false);
			}
	}
}

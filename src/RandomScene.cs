/*
 * Picks a random scene, shows its preview image, and loads that scene after 3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomScene : MonoBehaviour {

	static int LastLevel;
	private GameObject image;

	private float timer;

	private bool trigger = true;

	private int level = 1;

	// Use this for initialization
	void Start () {
		// The upper bound is exclusive, so with 11 scenes this picks 2 to 9.
		level = Random.Range (2, Application.levelCount-1);
		image = GameObject.Find ("Image_" + level);
			image.GetComponent<Image> ().enabled = true;
	}

	// Update is called once per frame
	void Update () {

		timer += Time.deltaTime;
		if(timer > 3){
			Application.LoadLevel (level);
		}
	}
}

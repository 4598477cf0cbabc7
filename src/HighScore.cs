using UnityEngine;

public class HighScore : MonoBehaviour {
	private float timer;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Keys are only accepted during the first second after the scene opens; after that this
		// screen ignores input.
		if (timer < 1)
		if (Input.anyKeyDown) {
			// Scene 0 is loaded here, the same scene PointScript resets its difficulty in.
			Application.LoadLevel(0);
		}

	}
}

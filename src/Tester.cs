/*
 * After 3 seconds, adds a point and takes a life through the UI rigidbody's angularDrag and drag,
 * updates the score text, and loads scene 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tester : MonoBehaviour {
	private float timer;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// Shows the elapsed time on this object's TextMesh.
		GetComponent<TextMesh>().text = timer.ToString();
		if(timer >3)
		{
            GameObject UI = GameObject.FindGameObjectWithTag("UI");
            UI.GetComponent<Rigidbody>().angularDrag += 1;
            int points = (int)UI.GetComponent<Rigidbody>().angularDrag;

            UI.GetComponent<Rigidbody>().drag -= 1;
            int lives = (int)UI.GetComponent<Rigidbody>().drag;

            UI.GetComponent<Text>().text = "Points: " + points + "\nLives: " + lives;
            
			Application.LoadLevel(1);
		}
	}
}

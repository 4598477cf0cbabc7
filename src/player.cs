/*
 * Runs a dodging round: touching an enemy costs a life and reaching the finish adds a point. If
 * the timer runs out, scene 1 simply reloads with no change to the score.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class player : MonoBehaviour {
    private GameObject UI;
    private float diffMod;
	private float timer = 13;

    public GameObject countdown;

	

	// Use this for initialization
	void Start () {
        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        // Difficulty shortens the time but never below 8: a mass of 2 gives 11, and a mass of 6
        // gives 8.
        timer -= diffMod;
        if (timer < 8)
        {
            timer = 8;
        }
	}
	
	// Update is called once per frame
	void Update () {

        
		// The timer keeps counting until it goes below zero, so scene 1 loads on the following
		// frame.
		if (timer >= 0) {
			timer -= Time.deltaTime;
		} else {
			Debug.Log ("HEYO!");
			Application.LoadLevel(1);
        }
        
        countdown.GetComponent<Text>().text = timer.ToString();
    }


	void OnTriggerEnter2D(Collider2D Other)
	{
		if (Other.gameObject.tag == "enemy") 
		{
            UI.GetComponent<Rigidbody>().drag -= 1;
			Application.LoadLevel(1);
		}

        if (Other.gameObject.tag == "finish")
        {
            UI.GetComponent<Rigidbody>().angularDrag += 1;
            Application.LoadLevel(1);
        }
	}
}

/*
 * Runs a coin-throw round: hitting this trigger destroys the Mynt object, adds a point and loads
 * scene 1. If the 7 seconds minus the difficulty run out first, a life is lost.
 */
using UnityEngine;
using UnityEngine.UI;

public class trigger : MonoBehaviour {

    private GameObject UI;
    private GameObject Timer;
    private float UI_timer;

    private float diffMod;


	// Use this for initialization
	void Start () {

        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        // A mass of 1.5 leaves 5.5 seconds, which the display truncates to "5".
        UI_timer = 7f - diffMod;
        Timer = GameObject.Find("Timer");
    }

    // Update is called once per frame
    void Update () {

        print(UI_timer);
	    UI_timer -= Time.deltaTime;
        Timer.GetComponent<TextMesh>().text = ((int)UI_timer).ToString();
        if(UI_timer <= 0)
        {
            UI.GetComponent<Rigidbody>().drag -= 1;
            Application.LoadLevel(1);
        }
    }

	void OnTriggerEnter () {
		GameObject coin = GameObject.Find("Mynt");
		Destroy(coin);

		Debug.Log("traff");
        UI.GetComponent<Rigidbody>().angularDrag += 1;
        Application.LoadLevel(1);
	}
}

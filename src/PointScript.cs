/*
 * Keeps score across scenes, since it survives scene loads, and raises the difficulty over time.
 * Once a second it copies the difficulty into the UI rigidbody's mass, reads points from
 * angularDrag and lives from drag, and shows them as text. When lives reach zero it switches to
 * the high-score scene, and any key then returns to scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointScript : MonoBehaviour {
	private float timer;
    private float diffMod;

    private GameObject UI;
    private GameObject HStext;
    private bool trigger = false;

    private int points;
    private int lives;

    public int HP = 5;

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
        UI = GameObject.FindGameObjectWithTag("UI");

        HStext = GameObject.Find("HStext");
	}
	
	// Update is called once per frame
	void Update () {

        if (trigger && Input.anyKeyDown)
        {
            Application.LoadLevel(0);
            Destroy(gameObject);
        }

        if(Application.loadedLevel == 0)
        {
            diffMod = 0;
        }

        // Difficulty grows by one for every 30 seconds of play and restarts while scene 0 is
        // loaded.
        diffMod = diffMod + Time.deltaTime / 30;

        print(diffMod);

        timer += Time.deltaTime;

        if(timer > 1)
        {
            UI.GetComponent<Rigidbody>().mass = diffMod;
            points = (int)UI.GetComponent<Rigidbody>().angularDrag;
            lives = (int)UI.GetComponent<Rigidbody>().drag;

            UI.GetComponent<Text>().text = "Points: " + points + "\nLives: " + lives;

            // trigger, set in Highscore, keeps the high-score switch from repeating.
            if (UI.GetComponent<Rigidbody>().drag <= 0 && !trigger)
            {
               Highscore();
            }

            timer = 0;
        }
        
	}

    void Highscore()
    {
        Application.LoadLevel(10);
        HStext.GetComponent<Text>().enabled = true;
        HStext.GetComponent<Text>().text =  "You did " + points + " russeknots!!" + "\n\nPress any key to continue";
        trigger = true;
    }
}

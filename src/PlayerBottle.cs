/*
 * Runs a drinking round. Each Fire1 press while a bottle is targeted drinks it and counts down
 * from 24, and reaching zero wins a point. The timer starts at 10 minus the difficulty and runs at
 * half speed; running out costs a life.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerBottle : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		shoot = false;

        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        timer -= diffMod;
	}

    public bottle target;

    bool shoot;

    float diffMod;

    GameObject UI;
    public GameObject Timer;
    float timer = 10f;

    int counter = 24;

	// Update is called once per frame
	void Update ()
	{
        // Half speed doubles the real time: a mass of 2 gives 8, which lasts 16 seconds.
        timer -= Time.deltaTime/2;
        Timer.GetComponent<UnityEngine.UI.Text>().text = ((int)timer).ToString();
		if(!shoot)
			shoot = CrossPlatformInputManager.GetButtonDown("Fire1");

		if (shoot)
		{
			// target is set by a bottle's OnTriggerStay; after Drink destroys that bottle, Unity's
			// null check fails until another bottle sets it.
			if (target)
			{
				target.Drink ();
                counter--;
			}

			shoot = false;
            Debug.Log("kommer jeg uinn her?");
		}

        if(timer < 0)
        {
            UI.GetComponent<Rigidbody>().drag -= 1;
            Application.LoadLevel(1);
        }

        if(counter <= 0)
        {
            UI.GetComponent<Rigidbody>().angularDrag += 1;
            Application.LoadLevel(1);
        }
	}
}

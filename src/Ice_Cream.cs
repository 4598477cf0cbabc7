/*
 * Runs a button-mashing round. Each Space or joystick button 2 press raises a count that changes
 * the sprite at 3, 6 and 9 and wins a point at 12. If the timer drops below 1 first, a life is
 * lost instead. Either outcome loads scene 1 after delay seconds through NextLevel on the
 * IC-tagged instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ice_Cream : MonoBehaviour {


    private int icecream;
    private bool trigger1;
    private bool trigger;

    public static Ice_Cream ic;

    private float timer = 5;
    public int delay = 1;

    private float diffMod;

    private GameObject UI;
    public GameObject countdown;

    public Sprite[] currentsprite;

    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = currentsprite[0];
		ic = GameObject.FindGameObjectWithTag("IC").GetComponent<Ice_Cream>();
        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        // Difficulty shortens the round by a third of its value: a mass of 1.5 gives 4.5 seconds.
        timer = timer - diffMod / 3f;
    }

    IEnumerator NextLevel()
    {
        yield return new WaitForSeconds(delay);
        Application.LoadLevel(1);
    }

    // Update is called once per frame
    void Update () {

        countdown.GetComponent<Text>().text = timer.ToString();
        // The upper bound freezes the timer once a win sets it to 10, which also keeps the loss
        // branch below from running.
        if (timer > 0 && timer < 10)
        {
            timer -= Time.deltaTime;
        }

	if (timer < 1)
	{
		if (!trigger)
        {
            UI.GetComponent<Rigidbody>().drag-= 1;
            ic.StartCoroutine(ic.NextLevel());
            trigger = true;
		}
	}

		if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.Joystick1Button2))
		{
			icecream++;

			if (icecream == 3)
			{
				GetComponent<SpriteRenderer>().sprite = currentsprite[1];
			}

            if (icecream == 6)
            {
                GetComponent<SpriteRenderer>().sprite = currentsprite[2];
            }

            if (icecream == 9)
            {
                GetComponent<SpriteRenderer>().sprite = currentsprite[3];
            }

			// Presses after a loss, or beyond twelve, still count but start nothing here.
			if ((icecream == 12) && !trigger1 && !trigger)
			{
				timer = 10;
				GetComponent<SpriteRenderer>().sprite = currentsprite[4];
				Debug.Log("You did it!");
                UI.GetComponent<Rigidbody>().angularDrag += 1;
                ic.StartCoroutine(ic.NextLevel());
				trigger1 = true;
			}

		}
    }
}

/*
 * Runs a survival round whose countdown is 4 plus the difficulty, read from the UI rigidbody's
 * mass. Outlasting the timer to below 1 destroys the Fail-tagged object and adds a point, but a
 * trigger contact before then takes a life instead. trigger lets only the first outcome through,
 * and NextLevel, run on the CR-tagged instance, loads scene 1 after delay seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FallingOver : MonoBehaviour {
    private float timer = 4;
    public int delay = 1;
    public static FallingOver ic;
    private bool trigger;
    private float diffMod;

    private GameObject UI;
    public GameObject countdown;

	void Start() {
        ic = GameObject.FindGameObjectWithTag("CR").GetComponent<FallingOver>();
        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        // Higher difficulty lengthens this round: a mass of 1.5 gives 5.5 seconds.
        timer += diffMod;
        countdown = GameObject.Find("Text");
	}

	IEnumerator NextLevel() {
		print("coroutine");
        yield return new WaitForSeconds(delay);
        Application.LoadLevel(1);
    }

	// Update is called once per frame
	void Update () {
        if (timer > 0)
        {
            timer -= Time.deltaTime;
        }
        // The cast truncates, so 3.7 shows as "3".
        countdown.GetComponent<Text>().text = ((int)timer).ToString();

        if (timer < 1)
        {
            if (!trigger)
            {
                Destroy(GameObject.FindWithTag("Fail"));
                UI.GetComponent<Rigidbody>().angularDrag += 1;
                ic.StartCoroutine(ic.NextLevel());
                trigger = true;
            }
        }
	}

    /// <summary>
    /// A trigger contact costs a life, unless the round is already decided.
    /// </summary>
    void OnTriggerEnter()
    {
        if (trigger) return;
        Debug.Log("Du faila");
        UI.GetComponent<Rigidbody>().drag -= 1;
        ic.StartCoroutine(ic.NextLevel());
        trigger = true;
    }
}

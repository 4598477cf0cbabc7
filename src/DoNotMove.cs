/*
 * Runs a countdown round in which pressing any key loses. A press before the timer drops below 1
 * shows the second sprite and takes a life, while waiting it out adds a point. canfail lets only
 * the first of these outcomes happen, and scene 1 then loads after delay seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DoNotMove : MonoBehaviour {
    
    public static DoNotMove ic;

    public int delay = 3;

    private GameObject UI;

    public GameObject countdown;
    public Sprite[] currentsprite;

    private float timer = 4;

    private bool canfail = true;


    // Use this for initialization
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = currentsprite[0];
        UI = GameObject.FindGameObjectWithTag("UI");
        // NextLevel is started on the DoNotMove found by the CR tag, which need not be this one.
        ic = GameObject.FindGameObjectWithTag("CR").GetComponent<DoNotMove>();
    }

    IEnumerator NextLevel()
    {
        yield return new WaitForSeconds(delay);
        Application.LoadLevel(1);
    }

    // Update is called once per frame
    void Update()
    {
        // The timer stops once it reaches zero; starting from 4, it drops below 1 after about 3
        // seconds.
        if (timer > 0 && timer < 10)
        {
            timer -= Time.deltaTime;
        }
        countdown.GetComponent<Text>().text = timer.ToString();

        if (timer < 1)
        {
            if (canfail)
            {
                canfail = false;
                UI.GetComponent<Rigidbody>().angularDrag += 1;
                ic.StartCoroutine(ic.NextLevel());
            }
        }

        if (Input.anyKeyDown)
        {
            if (canfail)
            {
                canfail = false;
                GetComponent<SpriteRenderer>().sprite = currentsprite[1];
                UI.GetComponent<Rigidbody>().drag -= 1;
                ic.StartCoroutine(ic.NextLevel());
            }
        }
    }
}

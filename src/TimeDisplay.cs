/*
 * Shows TimerScript's remaining time rounded up. Unless the burger round is won, it takes a life
 * and loads scene 1 once the time passes -0.1.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeDisplay : MonoBehaviour {

	public TimerScript timer;
    public BurgerWinCondition winLogic;
	private Text text;

	// Use this for initialization
	void Start () {
		text = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

		if (timer.currentTime <= -1) 
		{
			timer.currentTime = 0;
		}
		
		// Rounding up shows 0.2 as "1" and -0.05 as "0".
		text.text = Mathf.CeilToInt(timer.currentTime).ToString();

        if (timer.currentTime < -0.1 && !winLogic.won)
        {
            winLogic.UI.GetComponent<Rigidbody>().drag -= 1;
            Application.LoadLevel(1);
        }
	}
}

using UnityEngine;

public class TimerScript : MonoBehaviour {

	public float currentTime;
	public float totalTime = 4;

    private GameObject UI;
    private float diffMod;


	// Use this for initialization
	void Start () {
		// currentTime is copied before difficulty is subtracted, so the shortened totalTime never
		// takes effect.
		currentTime = totalTime;

        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        totalTime -= diffMod;
	}
	
	// Update is called once per frame
	void Update () {

		currentTime -= Time.deltaTime;
	 }
}

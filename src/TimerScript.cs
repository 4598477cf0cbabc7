using UnityEngine;

public class TimerScript : MonoBehaviour {

	public float currentTime;
	public float totalTime = 4;

    private GameObject UI;
    private float diffMod;


	// Use this for initialization
	void Start () {
        UI = GameObject.FindGameObjectWithTag("UI");
        diffMod = UI.GetComponent<Rigidbody>().mass;
        totalTime -= diffMod;

		// currentTime is copied after difficulty is subtracted, so the round gets shorter.
		currentTime = totalTime;
	}
	
	// Update is called once per frame
	void Update () {

		currentTime -= Time.deltaTime;
	 }
}

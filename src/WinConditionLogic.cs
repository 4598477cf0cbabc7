/*
 * Runs a circling round: the player must come within targetRange of target from all four sides
 * before time runs out. Each side stays marked once reached. A full circle adds a point and loads
 * scene 1 a second later; otherwise, running past zero costs a life.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinConditionLogic : MonoBehaviour {

	public Transform target;
	public float targetRange = 50f;
	public float totalTime = 5f;

	public Text text;
	
	float currentTime;

	public bool won = false;

	bool quarter1 = false;
	bool quarter2 = false;
	bool quarter3 = false;
	bool quarter4 = false;

    public GameObject UI;

	// Use this for initialization
	void Start () {
		currentTime = totalTime;

        UI = GameObject.FindGameObjectWithTag("UI");



    }
	
	// Update is called once per frame
	void Update () {
		
		currentTime -= Time.deltaTime;

		if (currentTime <= -1) 
		{
			currentTime = 0;
		}
		
		// Calculate Angle
		Vector2 dirToTarget = transform.position - target.position;

		float angle = Mathf.Atan2 (dirToTarget.y, dirToTarget.x);

		// Check for hit
		if (dirToTarget.magnitude < targetRange) 
		{
						// The four sectors are 90 degrees wide, centred on east, north, west and
						// south; an angle exactly on a boundary marks none.
						if (angle < Mathf.PI / 4f && angle > -Mathf.PI / 4f) 
								quarter1 = true;

						if (angle > Mathf.PI / 4f && angle < Mathf.Deg2Rad * 135f)
								quarter2 = true;

						if ( ( angle > Mathf.Deg2Rad * 135f) || (angle < -Mathf.Deg2Rad * 135f) )
								quarter3 = true;

						if (angle < -Mathf.PI / 4f && angle > -Mathf.Deg2Rad * 135f)
								quarter4 = true;
				}
		// End Check
		
		text.text = Mathf.CeilToInt(currentTime).ToString();

		// won also blocks the loss branch during the one-second wait.
		if (quarter1 && quarter2 && quarter3 && quarter4 && !won)
		{
			// won keeps GoToNextScene from being queued again on the frames after a win.
			Invoke("GoToNextScene", 1f);
			won = true;
		}
		else if (currentTime < 0 && !won)
		{
            UI.GetComponent<Rigidbody>().drag -= 1;
            Application.LoadLevel(1);
		}
	}

	void GoToNextScene()
	{
        UI.GetComponent<Rigidbody>().angularDrag += 1;
		Application.LoadLevel(1);
	}
}

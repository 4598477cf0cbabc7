using UnityEngine;

/// <summary>
/// Clears the round once every child object under this transform has been removed, then returns to
/// the level loaded as scene 1.
/// </summary>
public class BurgerWinCondition : MonoBehaviour {

    public bool won = false;
    public GameObject UI;

	// Use this for initialization
	void Start () {
        UI = GameObject.FindGameObjectWithTag("UI");
	}
	
	// Update is called once per frame
	void Update () {
        // won keeps Invoke from being queued again on the frames after the last child is gone.
        if (transform.childCount == 0 && !won)
        {
            won = true;
            Invoke("GoToNextScene", 1f);
        }
	}

    void GoToNextScene()
    {
        // The Rigidbody on the object tagged "UI" doubles as the shared score store: angularDrag
        // counts points.
        UI.GetComponent<Rigidbody>().angularDrag += 1;
        Application.LoadLevel(1);
    }
}

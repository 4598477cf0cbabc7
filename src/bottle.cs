using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class bottle : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}

	// Set the players target
	void OnTriggerStay ()
	{
        // The bottle the player last overlapped becomes the target.
        GameObject.Find("PlayerBottle").GetComponent<PlayerBottle>().target = this;
        if(GameObject.Find("PlayerBottle").GetComponent<PlayerBottle>().target == this)
        {
            Debug.Log("rofl dette funker faktisk");
        }
	}

	/// <summary>
	/// Drinking removes the bottle, which also clears the player's target reference.
	/// </summary>
	public void Drink ()
	{
		Destroy (gameObject);
	}
}

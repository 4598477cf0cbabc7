using UnityEngine;

/// <summary>
/// Title screen. Any key or the StartSP button loads scene 1.
/// </summary>
public class Menu : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.anyKeyDown)
		{
			Application.LoadLevel(1);
		}
	}

	public void StartSP ()
	{
		Application.LoadLevel(1);
	}
}

using UnityEngine;

/// <summary>
/// Holds one public field and no behaviour.
/// </summary>
public class Scene : MonoBehaviour {
	
	public int testvariable;

	// Use this for initializaton
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}

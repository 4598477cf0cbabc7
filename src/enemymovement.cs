/*
 * Moves an enemy up or down at 2 × moveSpeed units per second, reversing and flipping it about x
 * on each wall trigger.
 */
using UnityEngine;

public class enemymovement : MonoBehaviour
{
	public float moveSpeed = 10;
	public bool rotation = true;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		// rotation false moves the enemy down and true moves it up; each wall trigger toggles it.
		if (rotation == false)
		{
			transform.position += new Vector3(0,-2,0) * Time.deltaTime * moveSpeed;

		} else
		{
			transform.position += new Vector3(0,2,0) * Time.deltaTime * moveSpeed;
		}
	}
	
	void OnTriggerEnter2D(Collider2D Other)
	{
		if (Other.gameObject.tag == "wall")
		{
			if (rotation == true)
			{
				rotation = false;
				transform.localRotation = Quaternion.Euler(180, 0, 0);
			}
			else if (rotation == false)
			{
				rotation = true;
				transform.localRotation = Quaternion.Euler(0, 0, 0);
			}
		}

	}

}

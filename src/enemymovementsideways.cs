/*
 * Moves an enemy left or right at 2 × moveSpeed units per second, reversing on each wall trigger
 * and turning it to face the new direction.
 */
using UnityEngine;

public class enemymovementsideways : MonoBehaviour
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
        // rotation false moves right and pairs with a 270 degree z turn; true moves left and pairs
        // with 90.
        if (!rotation)
        {
            transform.position += new Vector3(2, 0, 0) * Time.deltaTime * moveSpeed;

        }
        else
        {
            transform.position += new Vector3(-2, 0, 0) * Time.deltaTime * moveSpeed;
        }
    }
	
	void OnTriggerEnter2D(Collider2D Other)
	{
		if (Other.gameObject.tag == "wall")
		{
			if (rotation == true)
			{
				rotation = false;
				transform.localRotation = Quaternion.Euler(0, 0, 270);
			}
			else if (rotation == false)
			{
				rotation = true;
				transform.localRotation = Quaternion.Euler(0, 0, 90);
			}
		}
	}
}

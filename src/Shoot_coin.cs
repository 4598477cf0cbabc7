using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Shoot_coin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		shoot = false;
	}

	bool shoot = false;

	public GameObject coin_prefab;
	public GameObject coin = null;
	public Transform projectile;

	// Update is called once per frame
	void Update () {

		// ////// SKYTEVAPEN ////// //


		if(!shoot)
			shoot = CrossPlatformInputManager.GetButtonDown("Fire1");

		if (shoot)
		{

			// The coin has to be a direct child named "Mynt".
			Transform coinTransform = transform.Find("Mynt");
			coin = coinTransform != null ? coinTransform.gameObject : null;// Finner cointransformet hvis den eksistere


			if ( coin != null ) // Sjekker om coin eksistere
			{



				// DetachChildren releases every child, not just the coin, so the shot flies free
				// of the shooter.
				transform.DetachChildren();
				Debug.Log("shoot! Mynt?");


				// coin has not changed since the check above, so this test always passes here.
				if ( coin != null ) // Sjekker om coin er null, noe som brake spillemotoren otherwise
				{
					// Kun hvis coin eksistere, skal komponentene under være tilgjengelig, derfor er ikke dette utenfor if loopen
					coin.GetComponent<Rigidbody>().AddForce(transform.forward * 500);
				coin.GetComponent<Rigidbody>().useGravity = true;
				Debug.Log("shoot!");
				}
			}




			shoot = false;
		}

	}
}

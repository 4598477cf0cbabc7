/*
 * Drives a 2D vehicle from input in FixedUpdate. Fire2 alone pushes it along its facing, Fire1
 * alone pushes it back, and the horizontal axis steers with a torque scaled by speed. The slip
 * angle between facing and velocity raises drag. Through Trail, that angle also starts skid trails
 * when it rises above π/10 and releases them when it falls below, with drifting recording which
 * state is active.
 */
using UnityEngine;

public class BussController : MonoBehaviour {

    public float moveForce = 100f;
    public float rotateForce = 100f;

    public TrailRenderer trailRef1;
    public TrailRenderer trailRef2;
    public TrailRenderer trailRef3;
    public TrailRenderer trailRef4;

    private TrailRenderer currentTrail1;
    private TrailRenderer currentTrail2;
    private TrailRenderer currentTrail3;
    private TrailRenderer currentTrail4;


    private bool drifting;

    Rigidbody2D rb2d;


	// Use this for initialization
	void Start () {
        rb2d = GetComponent<Rigidbody2D>();
	}

	// Update is called once per frame
	void Update () {
    }

    void FixedUpdate()
    {
        float rotate = Input.GetAxis("Horizontal");
        float forward = 0f;

        if (Input.GetButton("Fire1") && !Input.GetButton("Fire2"))
            forward = -1f;
        if (!Input.GetButton("Fire1") && Input.GetButton("Fire2"))
            forward = 1f;

        // Facing is the z rotation turned by π, so thisDir points along the transform's negative x
        // axis.
        float thisAngle = transform.eulerAngles.z * Mathf.Deg2Rad - Mathf.PI;
        Vector2 thisDir = new Vector2(Mathf.Cos(thisAngle), Mathf.Sin(thisAngle));
        float velangle = Mathf.Atan2(rb2d.velocity.y, rb2d.velocity.x);
        Vector2 velDir = new Vector2(Mathf.Cos(velangle), Mathf.Sin(velangle));

        // Vector2.Angle gives 0 to 180 degrees, and the fold below maps that to 0..π/2, so sliding
        // straight backwards counts as no slip.
        float diffAngle = Vector2.Angle(thisDir, velDir) * Mathf.Deg2Rad;
        float moveAngle = thisAngle - velangle;

        if (diffAngle > Mathf.PI / 2f)
            diffAngle = Mathf.PI - diffAngle;

        float velMagnitude = rb2d.velocity.magnitude;

        // This cap applies to steering only; at rest the factor is 0, so the car cannot turn in
        // place.
        if (velMagnitude > 5f) 
            velMagnitude = 5f;

        Trail(diffAngle);
        if (forward > 0f)
            rb2d.AddTorque(rb2d.velocity.magnitude * diffAngle * Mathf.Deg2Rad * Mathf.Sign(moveAngle));

        rb2d.AddForce(thisDir * forward * moveForce * Time.deltaTime);

        // Drag grows with the cube of the slip: at π/2 it is 2 + 1.571³ ≈ 5.88, and at π/10 it is
        // about 2.03.
        rb2d.drag = 2f + Mathf.Pow(diffAngle, 3f);
        rb2d.AddTorque(-rotate * rotateForce * velMagnitude * Time.deltaTime);
    }

    void Trail(float diffAngle)
    {
        // At exactly π/10 neither branch runs and the drifting state is left unchanged.
        if (diffAngle > Mathf.PI/10f && !drifting)
        {
            currentTrail1 = InstantiateTrail(trailRef1);
            currentTrail2 = InstantiateTrail(trailRef2);
            currentTrail3 = InstantiateTrail(trailRef3);
            currentTrail4 = InstantiateTrail(trailRef4);
            drifting = true;
        }
        if (diffAngle < Mathf.PI / 10f && drifting)
        {
            // Unparenting leaves the finished marks in the world instead of letting them move with
            // the car.
            currentTrail1.transform.parent = null;
            currentTrail1 = null;
            currentTrail2.transform.parent = null;
            currentTrail2 = null;
            currentTrail3.transform.parent = null;
            currentTrail3 = null;
            currentTrail4.transform.parent = null;
            currentTrail4 = null;                        
            drifting = false;
        }
    }

    TrailRenderer InstantiateTrail(TrailRenderer trailRef)
    {
        // Each clone sits at its template's position with the car's rotation and is activated
        // explicitly.
        TrailRenderer newTrail = UnityEngine.Object.Instantiate(trailRef, trailRef.transform.position, transform.rotation);
        newTrail.gameObject.SetActive(true);
        newTrail.transform.parent = this.transform;
        return newTrail;
    }
}

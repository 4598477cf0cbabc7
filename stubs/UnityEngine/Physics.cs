// Stand-in for the Unity engine, written from the game's calls: bodies that move and triggers between
// colliders, each a sphere (3D) or a circle (2D) of a radius.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public float mass = 1, drag, angularDrag;
        public bool useGravity = true;
        Vector3 velocity, force;

        /// <summary>Adds force / mass x dt to the velocity at the next step.</summary>
        public void AddForce(Vector3 f) => force += f;

        internal void Step(float dt)
        {
            if (force.magnitude > 0) velocity += force * (dt / mass);
            if (useGravity) velocity.y -= 9.81f * dt;
            velocity *= Math.Max(0, 1 - drag * dt);
            transform.position += velocity * dt;
            force = default;
        }
    }

    public class Rigidbody2D : Component
    {
        public float mass = 1, drag;
        public Vector2 velocity;
        float spin, torque;
        Vector2 force;

        public void AddForce(Vector2 f) => force += f;

        /// <summary>Turns the body about z, counter-clockwise for a positive torque.</summary>
        public void AddTorque(float t) => torque += t;

        internal void Step(float dt)
        {
            float damping = Math.Max(0, 1 - drag * dt);
            velocity = (velocity + force * (dt / mass)) * damping;
            spin = (spin + torque * Mathf.Rad2Deg * (dt / mass)) * damping;
            transform.position += new Vector3(velocity.x, velocity.y, 0) * dt;
            Vector3 e = transform.rotation.eulerAngles;
            transform.rotation = Quaternion.Euler(e.x, e.y, e.z + spin * dt);
            force = default;
            torque = 0;
        }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Collider2D : Component
    {
        public float radius = 0.5f;
    }

    /// <summary>The physics step of a frame: bodies move, then overlapping colliders get their trigger messages.</summary>
    static class Simulation
    {
        static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

        internal static void Step(List<GameObject> live)
        {
            foreach (Rigidbody b in live.Select(g => g.GetComponent<Rigidbody>()).Where(b => b)) b.Step(Time.deltaTime);
            foreach (Rigidbody2D b in live.Select(g => g.GetComponent<Rigidbody2D>()).Where(b => b)) b.Step(Time.deltaTime);
            var now = new HashSet<(Component, Component)>();
            Triggers(live.Select(g => g.GetComponent<Collider>()).Where(c => c).Select(c => ((Component)c, c.radius)).ToList(), false, now);
            Triggers(live.Select(g => g.GetComponent<Collider2D>()).Where(c => c).Select(c => ((Component)c, c.radius)).ToList(), true, now);
            touching = now;
        }

        // 3D pairs get OnTriggerEnter on the first frame of the overlap and OnTriggerStay on each;
        // 2D pairs get OnTriggerEnter2D on the first.
        static void Triggers(List<(Component c, float r)> colliders, bool flat, HashSet<(Component, Component)> now)
        {
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, b) = (colliders[i], colliders[j]);
                    Vector3 d = a.c.transform.position - b.c.transform.position;
                    if (flat) d.z = 0;
                    if (d.magnitude >= a.r + b.r) continue;
                    now.Add((a.c, b.c));
                    bool enter = !touching.Contains((a.c, b.c));
                    foreach (var (self, other) in new[] { (a.c, b.c), (b.c, a.c) })
                    {
                        if (enter) self.gameObject.SendMessage(flat ? "OnTriggerEnter2D" : "OnTriggerEnter", other);
                        if (!flat) self.gameObject.SendMessage("OnTriggerStay", other);
                    }
                }
        }
    }
}

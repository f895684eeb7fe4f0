/*
 * Each frame pushes the rigidbody along the device tilt. In LateUpdate it spins the object in
 * world space by the distance it moved, so it appears to roll.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public Vector3 tilt;
    public float speed;
    private float circ;
    private Vector3 previousPosition;

    public RollABall()
    {
        tilt = Vector3.zero;
    }

    public virtual void Start()
    {
        // Circumference from the collider's x half-extent. Moving one circ turns the object 360
        // degrees.
        circ = 2.0f * Mathf.PI * collider.bounds.extents.x;
        previousPosition = transform.position;
    }

    public virtual void Update()
    {
        tilt.x = -Input.acceleration.y;
        tilt.z = Input.acceleration.x;
        rigidbody.AddForce(tilt * speed * Time.deltaTime);
    }

    public virtual void LateUpdate()
    {
        Vector3 vector = transform.position - previousPosition;
        // These are Euler angles. Moving d along x rotates -d/circ*360 degrees about z, and moving
        // along z rotates about x.
        vector = new Vector3(vector.z, 0, -vector.x);
        transform.Rotate((vector / circ) * 360, Space.World);
        previousPosition = transform.position;
    }
}

/*
 * Rolls a rigidbody ball by device tilt and spins its transform to match the distance it travels.
 * Physics moves the ball in Update, and LateUpdate turns the frame's movement into rotation.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Rigidbody))]
public class RollABall : MonoBehaviour
{
    public Vector3 tilt = Vector3.zero;
    public float speed;

    private float circ;
    private Vector3 previousPosition;

    public virtual void Start()
    {
        // Circumference from the collider's x half-size as radius: radius 0.5 gives about 3.14.
        circ = Mathf.PI * 2 * GetComponent<Collider>().bounds.extents.x;
        previousPosition = transform.position;
    }

    public virtual void Update()
    {
        // Maps device axes to the ground plane, so tilting the device forward pushes along world x
        // and tilting sideways along z.
        tilt.x = -Input.acceleration.y;
        tilt.z = Input.acceleration.x;
        GetComponent<Rigidbody>().AddForce(tilt * speed * Time.deltaTime);
    }

    public virtual void LateUpdate()
    {
        var angularVelocity = transform.position - previousPosition;
        // Movement along x becomes rotation about -z, and movement along z rotation about x,
        // giving a rolling motion.
        angularVelocity = new Vector3(angularVelocity.z, 0, -angularVelocity.x);
        // Travelling one circumference turns the ball 360 degrees.
        transform.Rotate(angularVelocity / circ * 360, Space.World);
        previousPosition = transform.position;
    }
}

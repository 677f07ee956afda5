/*
 * Eases this object's x and y toward the target each frame with SmoothDamp and leaves z unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothFollow2D : MonoBehaviour
{
    public Transform target;
    public float smoothTime = 0.3f;

    private Transform thisTransform;
    /// <summary>
    /// Holds SmoothDamp's per-axis speed between frames; SmoothDamp needs it to keep easing
    /// smoothly.
    /// </summary>
    private Vector2 velocity;

    public virtual void Start()
    {
        thisTransform = transform;
    }

    public virtual void Update()
    {
        var newPos = thisTransform.position;
        // Each axis is damped separately and written back before the next one reads the position.
        newPos.x = Mathf.SmoothDamp(thisTransform.position.x, target.position.x, ref velocity.x, smoothTime);
        thisTransform.position = newPos;
        newPos = thisTransform.position;
        newPos.y = Mathf.SmoothDamp(thisTransform.position.y, target.position.y, ref velocity.y, smoothTime);
        thisTransform.position = newPos;
    }
}

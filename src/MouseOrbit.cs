/*
 * Mouse camera control, run each frame in Update. The scroll wheel changes the main camera's
 * orthographic size in 0.5 steps. A right-button drag pans this transform after aligning its
 * rotation with cam. A left-button drag accumulates yaw and pitch angles in x and y and sets this
 * transform's rotation from them. Start seeds x and y from the current Euler angles, so the first
 * drag carries on from the starting orientation.
 */
using System;
using UnityEngine;

#pragma warning disable 108

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour
{
    public Transform target;
    public float distance = 30.0f;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public float offSetY = -0.5f;
    public int yMinLimit = -200;
    public int yMaxLimit = 200;
    private float x = 0.0f;
    private float y = 0.0f;
    public float moveSpeed = 0.1f;
    public Transform cam;
    public virtual void Start()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
        ;
    }
    public virtual void Update()
    {
        if (Input.GetAxis("Mouse ScrollWheel") >= 0)
        {
        }
        else
        {
            // Scrolling down adds 0.5 only while the size is at most 5, so the largest size it
            // reaches is 5.5 (5.0 becomes 5.5, and then nothing more happens).
            if (Camera.main.orthographicSize > 5)
            {
            }
            else
            {
                Camera.main.orthographicSize = Camera.main.orthographicSize + 0.5f;
            }
        }
        ;
        if (Input.GetAxis("Mouse ScrollWheel") <= 0)
        {
        }
        else
        {
            if (Camera.main.orthographicSize <= 0.5f)
            {
            }
            else
            {
                // Scrolling up subtracts 0.5 only while the size is above 0.5, so it bottoms
                // out at 0.5.
                Camera.main.orthographicSize = Camera.main.orthographicSize - 0.5f;
            }
        }
        ;
        if (target && Input.GetMouseButton(1))
        {
            // Copying cam's rotation first means the local right used by the next Translate is the
            // camera's screen right, so panning follows the view. Both moves go opposite to the
            // mouse motion.
            transform.rotation = cam.rotation;
            transform.Translate(Vector3.right * -Input.GetAxis("Mouse X") * moveSpeed);
            transform.Translate(transform.up * -Input.GetAxis("Mouse Y") * moveSpeed, Space.World);
        }
        ;
        if (target && Input.GetMouseButton(0))
        {
            // Each step adds the axis times the speed times 0.02; a Mouse X of 1 with xSpeed 250
            // turns the yaw by 5 degrees.
            x = x + Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            y = y - Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            // Only the pitch is limited, to -200..200 by default; the yaw keeps growing without
            // bound.
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            transform.rotation = rotation;
        }
        ;
    }
    /// <summary>
    /// Wraps the angle by 360 at most once when it lies outside -360..360, then clamps it; -370
    /// becomes -10, which is inside -200..200, while -800 becomes -440 and is clamped to min.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle >= -360)
        {
        }
        else
        {
            angle = angle + 360;
        }
        ;
        if (angle <= 360)
        {
        }
        else
        {
            angle = angle - 360;
        }
        ;
        return Mathf.Clamp(angle, min, max);
    }
    public virtual void Main()
    {
    }
}

/*
 * The same mouse scheme as MouseOrbit, but run in FixedUpdate with 0.1 zoom steps. Panning moves
 * this transform without first aligning it to cam. A left-button drag rotates cam itself rather
 * than this transform. Start resets x to 0, replacing the field's 270, and takes y from the
 * current pitch. The rotation uses -x, so a horizontal drag turns the opposite way to MouseOrbit.
 */
using System;
using UnityEngine;

#pragma warning disable 108

[Serializable]
[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbitFixed : MonoBehaviour
{
    public Transform target;
    public float distance = 30.0f;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public float offSetY = -0.5f;
    public int yMinLimit = -90;
    public int yMaxLimit = 90;
    private float x = 270f;
    private float y = 0.0f;
    public int counter = 0;
    public float moveSpeed = 0.5f;
    public Transform cam;
    public virtual void Start()
    {
        x = 0;
        y = transform.eulerAngles.x;
        if (rigidbody)
        {
            rigidbody.freezeRotation = true;
        }
        ;
    }
    public virtual void Update()
    {
    }
    public virtual void FixedUpdate()
    {
        if (Input.GetAxis("Mouse ScrollWheel") >= 0)
        {
        }
        else
        {
            // Scrolling down adds 0.1 only while the size is at most 1, so the size tops out near
            // 1.1.
            if (Camera.main.orthographicSize > 1)
            {
            }
            else
            {
                Camera.main.orthographicSize = Camera.main.orthographicSize + 0.1f;
            }
        }
        ;
        if (Input.GetAxis("Mouse ScrollWheel") <= 0)
        {
        }
        else
        {
            if (Camera.main.orthographicSize < 0.2f)
            {
            }
            else
            {
                // Subtracts 0.1 only while the size is at least 0.2, so it stays above 0.
                Camera.main.orthographicSize = Camera.main.orthographicSize - 0.1f;
            }
        }
        ;
        if (target && Input.GetMouseButton(1))
        {
            // The pan step is moveSpeed times 0.8, which is 0.4 by default. Horizontal movement
            // follows Mouse X and vertical movement is opposite to Mouse Y.
            transform.Translate(Vector3.right * Input.GetAxis("Mouse X") * (moveSpeed * 0.8f));
            transform.Translate(transform.up * -Input.GetAxis("Mouse Y") * (moveSpeed * 0.8f), Space.World);
        }
        ;
        if (target && Input.GetMouseButton(0))
        {
            // A factor of 0.1 per fixed step; a Mouse X of 1 with xSpeed 250 adds 25 degrees to
            // the yaw.
            x = x + Input.GetAxis("Mouse X") * xSpeed * 0.1f;
            y = y - Input.GetAxis("Mouse Y") * ySpeed * 0.1f;
            // The pitch is held to -90..90 by default, so the camera cannot turn past straight up
            // or straight down.
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, -x, 0);
            cam.transform.rotation = rotation;
        }
        ;
    }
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
        // For example, 400 wraps to 40, which already lies inside -90..90.
        return Mathf.Clamp(angle, min, max);
    }
    public virtual void Main() => counter = 0;
}

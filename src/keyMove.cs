/*
 * Arrow keys move this transform 3 units per second along the main camera's axes, left and right
 * along its x and up and down along its z. After each move, characterMove's world y is pinned to
 * height. Each key is checked on its own, so holding two keys moves along both axes.
 */
using System;
using UnityEngine;

#pragma warning disable 108

[Serializable]
public class keyMove : MonoBehaviour
{
    public Transform characterMove;
    public float height = 5.94f;
    public virtual void Update()
    {
        Vector3 leftPosition;
        Vector3 downPosition;
        Vector3 rightPosition;
        Vector3 upPosition;
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // Translating relative to the camera uses the camera's local axes, so a tilted camera
            // also adds vertical motion, which the height reset below cancels. At 60 fps each step
            // is about 0.05 units.
            transform.Translate(-Time.deltaTime * 3, 0, 0, Camera.main.transform);
            // Position is a struct returned by value, so it is copied, its y is edited, and it is
            // assigned back; this happens only when y has drifted from height.
            if (characterMove.transform.position.y != height)
            {
                leftPosition = characterMove.transform.position;
                leftPosition.y = height;
                characterMove.transform.position = leftPosition;
            }
        }
        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(0, 0, -Time.deltaTime * 3, Camera.main.transform);
            if (characterMove.transform.position.y != height)
            {
                downPosition = characterMove.transform.position;
                downPosition.y = height;
                characterMove.transform.position = downPosition;
            }
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(Time.deltaTime * 3, 0, 0, Camera.main.transform);
            if (characterMove.transform.position.y != height)
            {
                rightPosition = characterMove.transform.position;
                rightPosition.y = height;
                characterMove.transform.position = rightPosition;
            }
        }
        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(0, 0, Time.deltaTime * 3, Camera.main.transform);
            if (characterMove.transform.position.y != height)
            {
                upPosition = characterMove.transform.position;
                upPosition.y = height;
                characterMove.transform.position = upPosition;
            }
        }
    }
    public virtual void Main()
    {
    }
}

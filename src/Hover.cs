/*
 * Highlights the object under the mouse and shows its name: entering sets the hover flag, each
 * frame over the collider tints every child renderer green, leaving turns them white again, and
 * OnGUI draws the name beside the cursor while the flag is set.
 */
using System;
using UnityEngine;

#pragma warning disable 108

[Serializable]
public class Hover : MonoBehaviour
{
    /// <summary>
    /// Set when the mouse enters and cleared when it leaves; OnGUI reads it to decide whether to
    /// draw the name box.
    /// </summary>
    public bool hover = false;
    public virtual void Start()
    {
    }
    public virtual void OnMouseEnter()
    {
        hover = true;
    }
    public virtual void OnMouseOver()
    {
        int i = 0;
        Component[] renderers = GetComponentsInChildren(typeof(Renderer));
        for (int count = renderers.Length; i < count; i++)
        {
            Renderer childRenderer = (Renderer) renderers[i];
            childRenderer.material.color = Color.green;
        }
    }
    public virtual void OnMouseExit()
    {
        int i = 0;
        Component[] renderers = GetComponentsInChildren(typeof(Renderer));
        for (int count = renderers.Length; i < count; i++)
        {
            Renderer childRenderer = (Renderer) renderers[i];
            hover = false;
            childRenderer.material.color = Color.white;
        }
    }
    public virtual void OnGUI()
    {
        GUI.backgroundColor = Color.cyan;
        if (hover)
        {
            Vector3 mousePosition = Input.mousePosition;
            // Input.mousePosition counts y from the bottom of the screen but GUI rects count from
            // the top, so y is flipped; on a 600-pixel screen a cursor at y 100 puts the box at
            // 500, 20 pixels to its right.
            GUI.Button(new Rect(mousePosition.x + 20, Screen.height - mousePosition.y, 300, 30), gameObject.name);
        }
        ;
    }
    public virtual void Main()
    {
    }
}

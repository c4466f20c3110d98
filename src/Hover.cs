using System;
using UnityEngine;

#pragma warning disable 108

[Serializable]
public class Hover : MonoBehaviour
{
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
            // Reading material gives each renderer its own copy, so objects sharing the material
            // are not tinted. This runs every frame while the pointer is over the object.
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
        bool freq = true;
        GUI.backgroundColor = Color.cyan;
        if (hover == freq)
        {
            Vector3 a;
            // GUI y runs top-down, so Screen.height minus the mouse y places the name 20 px right
            // of the cursor.
            GUI.Button(new Rect((a = Input.mousePosition).x + 20, (float) Screen.height - a.y, (float) 300, (float) 30), gameObject.name);
        }
        ;
    }
    public virtual void Main()
    {
    }
}

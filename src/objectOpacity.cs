/*
 * In Awake, lowers the alpha of each assigned body-part material colour while leaving RGB
 * unchanged: 0.2 for the skin, lung, brain and cerebellum parts, and 0.1 for the hair and
 * hairband. ResetLevel reloads scene index 0 and QuitGame exits the application.
 */
using System;
using UnityEngine;

#pragma warning disable 108

[Serializable]
public class objectOpacity : MonoBehaviour
{
    public GameObject skin1;
    public GameObject skin2;
    public GameObject lung;
    public GameObject brain1;
    public GameObject brain2;
    public GameObject cerebellum1;
    public GameObject hair;
    public GameObject hairband;
    public GameObject instructionsCanvas;
    public int counter = 0;
    public virtual void Awake()
    {
        float alpha = 0.2f;
        // Color is a struct, so it is copied, its alpha is changed, and it is written back;
        // assigning material.color.a directly would not compile. All eight object fields must be
        // assigned, or Awake throws at the first missing one.
        Color color = skin1.renderer.material.color;
        color.a = alpha;
        skin1.renderer.material.color = color;
        alpha = 0.2f;
        Color color1 = skin2.renderer.material.color;
        color1.a = alpha;
        skin2.renderer.material.color = color1;
        alpha = 0.2f;
        Color color2 = lung.renderer.material.color;
        color2.a = alpha;
        lung.renderer.material.color = color2;
        alpha = 0.2f;
        Color color3 = brain1.renderer.material.color;
        color3.a = alpha;
        brain1.renderer.material.color = color3;
        alpha = 0.2f;
        Color color4 = brain2.renderer.material.color;
        color4.a = alpha;
        brain2.renderer.material.color = color4;
        alpha = 0.2f;
        Color color5 = cerebellum1.renderer.material.color;
        color5.a = alpha;
        cerebellum1.renderer.material.color = color5;
        // The hair and hairband get 0.1, half the alpha of the other parts, so they fade out
        // further.
        alpha = 0.1f;
        Color color6 = hair.renderer.material.color;
        color6.a = alpha;
        hair.renderer.material.color = color6;
        alpha = 0.1f;
        Color color7 = hairband.renderer.material.color;
        color7.a = alpha;
        hairband.renderer.material.color = color7;
    }
    /// <summary>
    /// Loads the scene at build index 0.
    /// </summary>
    public virtual void ResetLevel() => Application.LoadLevel(0);
    public virtual void QuitGame() => Application.Quit();
    public virtual void Main()
    {
    }
}

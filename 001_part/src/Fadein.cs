/*
 * Draws a full-screen overlay texture whose alpha eases toward AlphaTo on each GUI pass, while
 * FadeIn and FadeOut restart that ease from opposite ends.
 */
using System;
using UnityEngine;

[Serializable]
public class Fadein : MonoBehaviour
{
    public float alpha = 1;
    public float AlphaTo;
    public Texture bg;

    public virtual void Start()
    {
        if (this.AlphaTo <= 0)
            return;
        this.alpha = 0;
    }

    public virtual void FadeIn()
    {
        this.AlphaTo = 0;
        this.alpha = 1;
    }

    public virtual void FadeOut()
    {
        this.AlphaTo = 1;
        this.alpha = 0;
    }

    public virtual void OnGUI()
    {
        if (this.bg == null || this.AlphaTo <= 0 && this.alpha <= 0.01f)
            return;
        // Closes one hundredth of the remaining gap per call: easing from 0 toward 1 gives 0.01,
        // then 0.0199.
        this.alpha += (this.AlphaTo - this.alpha) / 100;
        GUI.color = new Color(1f, 1f, 1f, this.alpha);
        GUI.DrawTexture(new Rect(0.0f, 0.0f, Screen.width, Screen.height), this.bg);
    }
}

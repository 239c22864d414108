using System;
using UnityEngine;

[Serializable]
public partial class Fadein : MonoBehaviour
{
    public float alpha;
    public float AlphaTo;
    public Texture bg;

    public Fadein() => this.alpha = 1;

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
        if (!((UnityEngine.Object) this.bg != (UnityEngine.Object) null) || this.AlphaTo <= 0 && (double) this.alpha <= 0.00999999977648258)
            return;
        // Each GUI event closes one hundredth of the gap to AlphaTo, e.g. 1 becomes 0.99 then
        // 0.9801, so speed follows how often OnGUI runs.
        this.alpha += (this.AlphaTo - this.alpha) / 100;
        GUI.color = new Color(1f, 1f, 1f, this.alpha);
        GUI.DrawTexture(new Rect(0.0f, 0.0f, (float) Screen.width, (float) Screen.height), (Texture) this.bg);
    }

    public virtual void Main()
    {
    }
}

// Stand-in for NGUI (a UI library for Unity): widgets that hold what the scripts set (text, sprite name,
// colour, alpha, width, depth), and a TweenAlpha that moves an alpha frame by frame. Nothing is drawn or laid out.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width;
	public float alpha { get => color.a; set => color.a = value; }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public int depth;
}

public class UITable : MonoBehaviour
{
	public bool repositionNow;
}

public class UIScrollView : MonoBehaviour
{
	/// <summary>Nothing scrolls here.</summary>
	public void ResetPosition () { }
}

public class UI2DSpriteAnimation : MonoBehaviour
{
	/// <summary>No frames are drawn here.</summary>
	public void ResetToBeginning () { }
}

public static class Localization
{
	public static string language { get; set; }
}

/// <summary>Moves the alpha of its object's panel, or else its widget, to a value over a time.</summary>
public class TweenAlpha : MonoBehaviour
{
	float from, to, duration, elapsed;

	public static TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.from = tween.value;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0f;
		return tween;
	}

	float value
	{
		get => GetComponent<UIPanel>() != null ? GetComponent<UIPanel>().alpha : GetComponent<UIWidget>().alpha;
		set { if (GetComponent<UIPanel>() != null) GetComponent<UIPanel>().alpha = value; else GetComponent<UIWidget>().alpha = value; }
	}

	void Update ()
	{
		if (elapsed >= duration) return;
		elapsed += Time.deltaTime;
		value = from + (to - from) * Mathf.Clamp01(elapsed / duration);
	}
}

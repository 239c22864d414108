/*
 * Runs a fade component frame by frame and checks the opacity of its overlay as it fades in and
 * then fades out.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FadeTests
{
	[Fact]
	public void FadeinClearsTheOverlayThenFadeOutDarkensIt ()
	{
		Fadein fade = new GameObject("fade").AddComponent<Fadein>();
		fade.bg = new Texture();
		// Ten frames of 0.02 s are 0.2 s of fading, which leaves alpha between 0.5 and 0.99.
		for (int i = 0; i < 10; i++) Engine.RunFrame(0.02f);
		Assert.InRange(fade.alpha, 0.5f, 0.99f);
		for (int i = 0; i < 600; i++) Engine.RunFrame(0.02f);
		float cleared = fade.alpha;
		Assert.InRange(cleared, 0f, 0.01f);
		Engine.RunFrame(0.02f);
		Assert.Equal(cleared, fade.alpha);
		fade.FadeOut();
		for (int i = 0; i < 10; i++) Engine.RunFrame(0.02f);
		Assert.InRange(fade.alpha, 0.05f, 0.5f);
	}
}

using UnityEngine;
using Xunit;

public class EffectTests : Scene
{
	[Fact]
	public void LineGrowsFromOriginToDestinationAfterActivate()
	{
		// Run advances whole frames; the timed-state test's seconds * 10 shows each frame is a
		// tenth of a second.
		GameObject g = Make("Line", 0, 0, 0);
		LineRenderer line = g.AddComponent<LineRenderer>();
		DrawLine draw = g.AddComponent<DrawLine>();
		draw.Origin = new Vector3(1, 0, 0);
		draw.Destination = new Vector3(7, 0, 0);
		Run(5);
		// Before Activate the end point stays at zero even after several frames.
		Assert.Equal(Vector3.zero, line.GetPosition(1));

		draw.Activate();
		// Activate places the start point at once, before any frame runs.
		Assert.Equal(draw.Origin, line.GetPosition(0));
		Run(30);
		// After 30 frames the end point is halfway: 1 + (7 - 1) / 2 = 4.
		Assert.Equal(4f, line.GetPosition(1).x, 3);
		Run(40);
		// 70 frames in all is past the full length, so the end point must hold at Destination and
		// not overshoot.
		Assert.Equal(draw.Destination, line.GetPosition(1));
	}

	[Fact]
	public void ViewBobsAroundItsMidpointOnlyWhileMoving()
	{
		ViewBobbing bob = Make("Camera", 0, 2, 0).AddComponent<ViewBobbing>();
		Run(3);
		Assert.Equal(2f, bob.transform.localPosition.y);

		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Horizontal", 1);
		Run(2);
		// Two moving frames give a phase of 0.18 and an amplitude of 0.2 around the starting
		// height 2.
		Assert.Equal(2 + Mathf.Sin(0.18f) * 0.2f, bob.transform.localPosition.y, 5);

		Input.SetAxis("Vertical", 0);
		Input.SetAxis("Horizontal", 0);
		Run(1);
		// One still frame snaps back to the exact midpoint, with no easing.
		Assert.Equal(2f, bob.transform.localPosition.y);
	}

	[Fact]
	public void BezierMovesAtConstantSpeedAndReachesTheEndAfterLengthOverSpeed()
	{
		// The middle point sits at x = 2, not 5, so even 1-unit steps show the curve is walked by
		// distance, not by raw parameter.
		Bezier curve = new Bezier(Vector3.zero, new Vector3(2, 0, 0), new Vector3(10, 0, 0));
		// Each frame is 0.5 s, so speed 2 moves 1 unit per call.
		Engine.Frame(0.5f);

		Assert.Equal(1f, curve.BezierPosition(2).x, 3);
		// These loops make the calls number 2 to 4 and 6 to 8; the expected x values depend on
		// that count.
		for (int i = 2; i < 5; i++)
		{
			curve.BezierPosition(2);
		}
		Assert.Equal(5f, curve.BezierPosition(2).x, 3);
		for (int i = 6; i < 9; i++)
		{
			curve.BezierPosition(2);
		}
		Assert.Equal(9f, curve.BezierPosition(2).x, 3);
		// Speed 1.99 adds 0.995, giving 9.995, which rounds to 10 at one decimal.
		Assert.Equal(10f, curve.BezierPosition(1.99f).x, 1);
	}

	[Fact]
	public void TestTriggerGrowsByOneOverOneSecondEachTime()
	{
		TestTrigger trigger = Make("Trigger", 0, 0, 0).AddComponent<TestTrigger>();
		Run(1);

		trigger.gameObject.SendMessage("Grow");
		Run(5);
		// 5 frames are half of the one-second grow: 1 + 0.5.
		Assert.Equal(1.5f, trigger.transform.localScale.x, 3);
		Run(6);
		// 11 frames in all is past the second, so the scale must stop at 2.
		Assert.Equal(2f, trigger.transform.localScale.x, 3);

		trigger.gameObject.SendMessage("Grow");
		Run(5);
		Assert.Equal(2.5f, trigger.transform.localScale.x, 3);
		Run(6);
		Assert.Equal(3f, trigger.transform.localScale.x, 3);
	}

	private static GameObject Drawn(string name, string material)
	{
		GameObject g = Make(name, 0, 0, 0);
		g.AddComponent<MeshRenderer>().sharedMaterial = new Material(material);
		return g;
	}

	[Fact]
	public void MaterialScriptsSetTexturesAndValuesOnTheirOwnMaterials()
	{
		Texture2D tex = new Texture2D(4, 4);
		GameObject outline = Drawn("Outline", "outline");
		outline.AddComponent<differentTexture>().tex = tex;
		Material shared = outline.renderer.sharedMaterial;
		GameObject planar = Drawn("Planar", "texMapping");
		planar.AddComponent<differentTexture>().tex = tex;
		GameObject other = Drawn("Other", "stone");
		other.AddComponent<differentTexture>().tex = tex;
		GameObject screen = Drawn("Screen", "screen");
		screen.AddComponent<renderObj>();
		GameObject eye = Make("Render Camera", 0, 0, 0);
		eye.AddComponent<Camera>();
		eye.AddComponent<renderToTex>();
		GameObject glow = Drawn("Glow", "glow");
		glow.AddComponent<texAccess>();
		Spidey spidey = Drawn("Spidey", "none").AddComponent<Spidey>();
		spidey.enemyMaterials = new Material[] { new Material("spider"), new Material("disguised") };
		Run(10);

		Assert.Same(tex, outline.renderer.material.GetTexture("_MainTex"));
		// The texture must go on the object's own material copy, leaving the shared one untouched.
		Assert.Null(shared.GetTexture("_MainTex"));
		Assert.Same(tex, planar.renderer.material.GetTexture("_PlanarTex"));
		// On a material other than outline or texMapping, differentTexture sets no texture.
		Assert.Null(other.renderer.material.GetTexture("_MainTex"));
		// One static render texture feeds both the camera target and the screen material.
		Assert.NotNull(renderToTex.renderedTexture);
		Assert.Same(renderToTex.renderedTexture, eye.GetComponent<Camera>().targetTexture);
		Assert.Same(renderToTex.renderedTexture, screen.renderer.material.mainTexture);
		// 0.1 is the illumination power texAccess is expected to write.
		Assert.Equal(0.1f, glow.renderer.material.GetFloat("_IlluminationPower"), 4);
		Assert.Same(spidey.enemyMaterials[0], spidey.renderer.material);
	}
}

/*
 * Checks the ELLEDEX helpers outside the game scene. These cover the Spawner pool and the pausable
 * Timer, easing and text formatting, reading files and HTTP text, small effect components, the
 * player AI, the FPS label, and touch handling on HUD buttons. Objects are built with Scenes.New
 * and Scenes.Prefab and advanced frame by frame with Engine.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ELLEDEX;
using ELLEDEX.Utils;
using UnityEngine;
using Xunit;

public class HelperTests
{
	[Fact]
	public void PoolGrowsOnDemandAndClockSkipsPauses()
	{
		Launch.Fresh();
		GameObject p = Scenes.Prefab("p");
		// The pool is made with 2 objects, but a third Instantiate still returns a distinct
		// object. Each object comes out active, unparented and at the origin, and the queue for
		// "p" is left empty.
		Spawner.InitPrefab(p, 2);
		GameObject[] a = { Spawner.Instantiate(p), Spawner.Instantiate(p), Spawner.Instantiate(p) };
		Assert.Equal(3, a.Distinct().Count());
		Assert.All(a, g => Assert.True(g.activeSelf && g.transform.parent == null && g.transform.position == Vector3.zero));
		Assert.Empty(Spawner.queue["p"]);
		// Destroy returns the object to the pool: it is deactivated and parented under the
		// Spawner.
		Spawner.Destroy(a[0]);
		Assert.True(!a[0].activeSelf && a[0].transform.parent == Spawner.Instance.transform);

		Engine.Frame();
		float t = Timer.getTime();
		// Time spent paused is left out of Timer.getTime. Across a paused second, only the frames
		// on either side count, between 0.01 and 0.02 s.
		Timer.pause();
		Engine.RunFor(1f);
		Timer.unpause();
		Engine.Frame();
		Assert.InRange(Timer.getTime() - t, 0.01f, 0.02f);
	}

	[Fact]
	public void MathsAndFormat()
	{
		// Halfway through, the ease from 10 to 30 gives the midpoint 20.
		Assert.Equal(20f, Easing.easeInOutSine(0.5f, 10f, 30f), 3);
		// 75.437 s formats as 01 minute, 15 seconds and 43 hundredths, the fraction cut rather
		// than rounded.
		Assert.Equal("01:15.43", ELLEDEX.DateTime.FormatSeconds(75.437f, true));
		// Pads to six digits, e.g. 42 becomes "000042".
		Assert.Equal("000042", Common.int2String000000(42));
		int[] a = Enumerable.Range(0, 20).ToArray();
		// Shuffling keeps the same twenty values, only reordered.
		Assert.Equal(Enumerable.Range(0, 20), ELLEDEX.Array.RandomizeIntArray(a).OrderBy(i => i));
	}

	[Fact]
	public void FilesAndWeb()
	{
		string f = System.IO.Path.GetTempFileName();
		System.IO.File.WriteAllText(f, "abc");
		Assert.Equal("abc", IO.readTextFile(f));
		Assert.Equal(new byte[] { 97, 98, 99 }, IO.readByteFile(f));

		// Port 0 lets the system choose a free port. The task answers one request with a fixed
		// five-byte body and then stops listening.
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		Task.Run(() =>
		{
			using (TcpClient c = l.AcceptTcpClient())
			{
				c.GetStream().Read(new byte[4096], 0, 4096);
				c.GetStream().Write(System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 5\r\nConnection: close\r\n\r\nhello"));
			}
			l.Stop();
		});
		Assert.Equal("hello", Web.downloadTextFile("http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port + "/"));
	}

	[Fact]
	public void Effects()
	{
		Launch.Fresh();
		Timer.unpause();
		Rotate r = Scenes.New("r", null, typeof(Rotate)).GetComponent<Rotate>();
		r.axe = Vector3.forward; r.speed = 10f; r.delay = 0.5f; r.rotate = true;
		// With a delay of 0.5 s there is no rotation at 0.4 s but there is by 0.6 s. While the
		// Timer is paused, five frames leave the rotation unchanged.
		Engine.RunFor(0.4f);
		Assert.Equal(Quaternion.identity, r.transform.rotation);
		Engine.RunFor(0.2f);
		Quaternion q = r.transform.rotation;
		Assert.NotEqual(Quaternion.identity, q);
		Timer.pause();
		Engine.Frames(5);
		Timer.unpause();
		Assert.Equal(q, r.transform.rotation);

		GameObject s = Scenes.New("s", null, typeof(AudioSource), typeof(SoundFadeIn));
		// Init(1) raises the volume over about a second, so it reads near 0.5 halfway through.
		// After the fade the source keeps playing and the SoundFadeIn component has removed
		// itself.
		s.GetComponent<SoundFadeIn>().Init(1f);
		Engine.RunFor(0.5f);
		Assert.InRange(s.audio.volume, 0.4f, 0.6f);
		Engine.RunFor(0.6f);
		Assert.True(s.audio.volume == 1f && s.audio.isPlaying && s.GetComponent<SoundFadeIn>() == null);

		GameObject ep = Scenes.Prefab("e", typeof(Ennemi));
		Spawner.InitPrefab(ep, 1);
		GameObject e = Spawner.Instantiate(ep);
		// fadeOut shrinks the enemy over several frames, then returns it to the pool with its
		// scale reset to one.
		e.GetComponent<Ennemi>().fadeOut();
		Engine.Frames(6);
		Assert.InRange(e.transform.localScale.x, 0.3f, 0.8f);
		Engine.RunFor(0.3f);
		Assert.True(!e.activeSelf && e.transform.parent == Spawner.Instance.transform && e.transform.localScale == Vector3.one);

		SpiralparticlesCircle c = Scenes.New("c", null, typeof(SpiralparticlesCircle)).GetComponent<SpiralparticlesCircle>();
		c.transform.position = new Vector3(1, 1, 0);
		c.particleEffect = Scenes.Prefab("fx", typeof(ParticleEmitter));
		// Equal min and max values give every particle the same speed and radius. All five are
		// expected 2 units from the centre and moving between frames.
		c.maxParticles = 5; c.speedMin = c.speedMax = 0.5f; c.radiusMin = c.radiusMax = 2f;
		Engine.Frame();
		ParticleEmitter em = c.GetComponentInChildren<ParticleEmitter>();
		Vector3 p0 = em.particles[1].position;
		Engine.Frame();
		Assert.Equal(5, em.particleCount);
		Assert.All(em.particles, p => Assert.Equal(2f, (p.position - c.transform.position).magnitude, 3));
		Assert.NotEqual(p0, em.particles[1].position);
	}

	[Fact]
	public void PlayerAIAndFPSDisplay()
	{
		Launch.Fresh();
		var cam = new GameObject("cam");
		// The camera object stays inactive, so only the instance field is set and its own update
		// code does not run.
		cam.SetActive(false);
		CameraGoDown.instance = cam.AddComponent<CameraGoDown>();
		GameObject pl = Scenes.New("pl", null, typeof(Rigidbody2D), typeof(PlayerAI));
		pl.transform.position = new Vector3(0, 2, 0);
		// At y 2 the AI gives no x velocity; at 2.5 it gives 1, and after twenty more frames it
		// reaches 10.
		Engine.Frame();
		Assert.Equal(0f, pl.rigidbody2D.velocity.x);
		pl.transform.position = new Vector3(0, 2.5f, 0);
		Engine.Frame();
		Assert.Equal(1f, pl.rigidbody2D.velocity.x, 3);
		Engine.Frames(20);
		Assert.Equal(10f, pl.rigidbody2D.velocity.x, 3);

		FPSDisplay fps = Scenes.New("fps", null, typeof(UILabel), typeof(FPSDisplay)).GetComponent<FPSDisplay>();
		fps.fpsLabel = fps.GetComponent<UILabel>();
		// A second of 1/30 s steps should read as 30 frames per second on the label.
		Engine.RunFor(1f, 1f / 30f);
		Assert.Equal(30f, float.Parse(fps.fpsLabel.text), 1);
	}

	[Fact]
	public void HUDButtonPressesWhileTouchedAndReleasesOnce()
	{
		Launch.Fresh();
		GameObject cam = Scenes.New("uicam", null, typeof(Camera));
		GameObject b = Scenes.New("btnLeft", null, typeof(UISprite), typeof(UIEventTrigger), typeof(HUDButton));
		GameObject j = Scenes.New("btnJump", null, typeof(UISprite), typeof(UIEventTrigger), typeof(HUDButton));
		b.transform.position = new Vector3(1, 1, 0); // screen (320, 480)
		b.GetComponent<HUDButton>().uicam = cam.camera;
		int pressed = 0, released = 0;
		b.GetComponent<UIEventTrigger>().onPress.Add(new EventDelegate(() => pressed++));
		b.GetComponent<UIEventTrigger>().onRelease.Add(new EventDelegate(() => released++));
		// A touch near the button presses it on each of three frames. Moving the touch away
		// releases it once. A held mouse button at the button's screen point presses it again.
		Input.touches = new[] { new Touch { position = new Vector2(330, 500) } };
		Engine.Frames(3);
		Input.touches = new[] { new Touch { position = new Vector2(500, 480) } };
		Engine.Frames(3);
		Assert.Equal(3, pressed);
		Assert.Equal(1, released);
		Input.SetMouseButton(0, true);
		Input.mousePosition = new Vector3(320, 480, 0);
		Engine.Frame();
		Assert.Equal(4, pressed);
		// The second button is expected to be disabled.
		Assert.False(j.GetComponent<HUDButton>().enabled);
	}
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene through the stand-in's frame loop, from typed input as the start does
public class JobTests : IDisposable {
	/// <summary>
	/// Receives everything written to the console, including the clip names that PlayOneShot
	/// prints, so the obstacle test can read the sounds in the order they played.
	/// </summary>
	StringWriter output = new StringWriter();

	public JobTests() {
		// A new temporary file per test keeps a best time saved by one test from showing up in
		// another.
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		// Example.Load does not reset these statics, so a test that quit or left a control held
		// would otherwise affect the next one.
		Application.quit = false;
		GUIUtility.hotControl = 0;
		Example.Load();
	}

	public void Dispose() {
		File.Delete(PlayerPrefs.path);
	}

	/// <summary>
	/// Only the screen line after the last input is returned; the earlier lines run just for their
	/// effect.
	/// </summary>
	static string Run(params string[] lines) {
		string screen = null;
		foreach (string line in lines) {
			screen = Example.Run(line);
		}
		return screen;
	}

	// Lets time run with the first click and arms the game with its release
	static string Start(params string[] lines) {
		return Run(new[] { "down 400 300", "up 400 300" }.Concat(lines).ToArray());
	}

	static Transform Spider => GameObject.Find("Spider").transform;
	static Rigidbody2D Body => GameObject.Find("Spider").rigidbody2D;
	static movement_spider_swipe Bar => GameObject.Find("Main Camera").GetComponent<movement_spider_swipe>();

	// A fresh start that runs past distance 500 after waiting the given frames
	static string Complete(int frames) {
		Example.Load();
		Start("wait " + frames, "down 100 300", "up 700 300");
		// At the capped 20 units a second the spider moves 0.4 a frame, so from 499.5 it passes
		// 500 well within the five frames waited.
		Spider.position = new Vector3(499.5f, 0, 0);
		return Run("wait 5");
	}

	[Fact]
	public void StartScreenWaitsForTheFirstClick() {
		Assert.Contains("Play", Run("wait 3"));
		Assert.Equal(0, Time.timeScale);
		Assert.DoesNotContain("Play", Run("down 400 300"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void StartButtonIgnoresAClickThatAGuiControlHolds() {
		GUIUtility.hotControl = 1;
		Assert.Contains("Play", Run("down 400 300"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void SwipeLaunchesOnlyAfterTheArmingRelease() {
		Start();
		Assert.Equal(0, Body.velocity.x);
		Run("down 100 300", "up 400 360");
		Assert.Equal((10f, 2f), (Body.velocity.x, Body.velocity.y));
	}

	[Fact]
	public void SwipeCapsXSpeedAndIgnoresSwipesThatAreNotForward() {
		// This 800-pixel swipe would go past the cap, so x speed stops at 20; the second swipe
		// goes left and must leave the velocity unchanged.
		Start("down 0 300", "up 800 300");
		Assert.Equal((20f, 0f), (Body.velocity.x, Body.velocity.y));
		Run("down 400 300", "up 300 350");
		Assert.Equal((20f, 0f), (Body.velocity.x, Body.velocity.y));
	}

	[Fact]
	public void HealthBarDrainsFromTheArmingRelease() {
		Assert.Contains("fullTex 266", Run("down 400 300", "wait 10"));
		Assert.Contains("fullTex 260", Run("up 400 300", "wait 10"));
	}

	[Fact]
	public void PickupOnAFullBarIsClampedWhenDrawn() {
		Run("down 400 300");
		Spider.position = GameObject.FindGameObjectWithTag("HP25").transform.position;
		Assert.Contains("fullTex 266", Run("wait 2"));
		Assert.Equal(1, Bar.progress);
	}

	[Fact]
	public void GameOverBelowHalfABar() {
		Start();
		// This is just under the half that the test name gives as the limit.
		Bar.progress = 0.4995f;
		Assert.Contains("\"Game over\"", Run("wait 2"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PickupsAddToTheBarAndGo() {
		Run("down 400 300");
		string[] tags = { "HP5", "HP10", "HP15", "HP20", "HP25" };
		for (int i = 0; i < tags.Length; i++) {
			GameObject pickup = GameObject.FindGameObjectWithTag(tags[i]);
			Bar.progress = 0.5f;
			Spider.position = pickup.transform.position;
			Run("wait 1");
			// For example HP10, the second tag, is expected to raise 0.5 to 0.55.
			Assert.Equal(0.5f + 0.025f * (i + 1), Bar.progress, 5);
			Assert.DoesNotContain(pickup, Engine.scene);
		}
	}

	[Fact]
	public void ObstaclesPlayTheirSoundsAndSchildpadBounces() {
		Run("down 400 300");
		foreach (string tag in new[] { "Giraffe", "boom", "Schildpad" }) {
			Spider.position = GameObject.FindGameObjectWithTag(tag).transform.position;
			Run("wait 1");
		}
		Assert.Equal(new[] { "aud3", "aud5", "aud2" }, output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
		Assert.Equal((5f, 4f), (Body.velocity.x, Body.velocity.y));
	}

	[Fact]
	public void SpiderTiltsWithItsVerticalSpeed() {
		Assert.Contains("tilt 30 ", Start("down 100 100", "up 400 400", "wait 2"));
	}

	[Fact]
	public void TiltBranches() {
		Run("down 400 300");
		Body.velocity = new Vector2(0, 1);
		Spider.position = new Vector3(0, 1, 0);
		Assert.Contains("tilt 1.5 ", Run("wait 1"));
		Body.velocity = new Vector2(0, -2);
		Spider.position = new Vector3(0, -1, 0);
		Assert.Contains("tilt -6 ", Run("wait 1"));
		Spider.position = new Vector3(0, -3, 0);
		Assert.Contains("tilt 0 ", Run("wait 1"));
	}

	[Fact]
	public void CameraFollowsTheSpiderWithItsOffset() {
		// At 0.4 units a frame, 51 frames give the spider's 20.4.
		Assert.Contains("camera 24 | spider 20.4,0 ", Start("down 100 300", "up 700 300", "wait 51"));
	}

	[Fact]
	public void EdgeTriggersMovePanelsAheadAndBack() {
		Run("down 400 300");
		Spider.position = new Vector3(5, 0, 0);
		// Eighteen panels 8 wide, centred on zero, first span -72..72; after this frame both ends
		// have moved one panel, or 8 units, ahead.
		Assert.Contains("background -64..80", Run("wait 1"));
		Spider.position = new Vector3(-5, 0, 0);
		Assert.Contains("background -80..80", Run("wait 1"));
	}

	[Fact]
	public void HudShowsOnTheFirstPressAndCounts() {
		Assert.DoesNotContain("Time", Run("wait 1"));
		Assert.Contains("\"Best time: 0\"", Run("down 400 300"));
		string screen = Run("up 400 300", "down 100 300", "up 700 300", "wait 50");
		Assert.Contains("\"Best time: 0\"", screen);
		Assert.Contains("\"Time: 1.06\"", screen);
		Assert.Contains("\"Distance: 20\"", screen);
	}

	[Fact]
	public void CompletionStopsTimeAndShowsTheBestTimeNextStart() {
		string screen = Complete(0);
		float time = PlayerPrefs.GetFloat("tijd");
		Assert.Contains("\"Completed!!. Time: " + time + "\"", screen);
		Assert.DoesNotContain("\"Time", screen);
		Assert.DoesNotContain("Distance", screen);
		Assert.Equal(0, Time.timeScale);
		Example.Load();
		Assert.Contains("\"Best time: " + time + "\"", Start("down 100 300"));
	}

	[Fact]
	public void BestTimeKeepsTheFirstRunThenOnlyAFasterOne() {
		// Waiting 50, then 100, then 0 frames before the swipe gives a slower second run and a
		// faster third one.
		Complete(50);
		float first = PlayerPrefs.GetFloat("tijd");
		Assert.True(first > 0);
		Complete(100);
		Assert.Equal(first, PlayerPrefs.GetFloat("tijd"));
		Complete(0);
		Assert.True(PlayerPrefs.GetFloat("tijd") < first);
	}

	[Fact]
	public void RestartButtonLoadsAFreshPausedLevel() {
		Start("down 100 300", "up 700 300", "wait 10");
		PlayerPrefs.SetFloat("tijd", 12.5f);
		// GUI.Button counts y from the top by subtracting it from Screen.height, which is 600, so
		// y 550 lands 50 pixels below the top edge.
		string screen = Run("down 50 550", "up 50 550", "wait 1");
		Assert.Contains("Play", screen);
		Assert.Contains("spider 0,0 ", screen);
		Assert.Equal(0, Time.timeScale);
		// The value set before the restart must survive the reload, because PlayerPrefs lives in
		// the file and not in the scene.
		Assert.Contains("\"Best time: 12.5\"", Start("down 100 300"));
	}

	[Fact]
	public void EscapeQuits() {
		Assert.Null(Run("escape"));
	}
}

/*
 * Plays the game the way the host does: scenes come from Program.Register and input comes as
 * Program.Step lines, each a frame count followed by held keys or a click. Engine.Load clears the
 * scene's objects, coroutines, contacts and drawn GUI, so each test starts by loading a scene,
 * usually through Play. Static game values and Time.timeScale survive a load, which is why several
 * tests set or check them directly. Each frame is 1/60 s times timeScale, so the expected times
 * below are counted in frames, for example 60 frames for 1 s.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs, each played through the scenes as the host builds them and the lines it reads.
public class GameTests
{
	/// <summary>
	/// The scene table is static, so one registration serves every test; registering again would
	/// only overwrite the same entries.
	/// </summary>
	static GameTests() => Program.Register();

	static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);

	static Vector3 At(string tag) => Find(tag).transform.position;

	/// <summary>
	/// GUI.drawn is cleared before each frame's OnGUI pass, so this lists only what the last frame
	/// drew, in drawing order.
	/// </summary>
	static string[] Drawn() => GUI.drawn.Select(d => d.what).ToArray();

	static Rect Drawn(string what) => GUI.drawn.First(d => d.what == what).rect;

	static MainGameScript Game() => Engine.objects.First(o => o.name == "Game").GetComponent<MainGameScript>();

	/// <summary>
	/// Clones the prefab that LevelOne took out of Engine.objects. The clone joins the scene and
	/// gets Awake at once, but Start only at the beginning of the next frame.
	/// </summary>
	static GameObject Monster(float x, float z) => Object.Instantiate(Game().monster, new Vector3(x, 0.6637826f, z), Quaternion.identity);

	/// <summary>From the title's Play button into the first frame of LevelOne.</summary>
	static void Play()
	{
		// The click is live only in the first frame of its line. The Play button's scene change
		// waits until the end of that frame, and the final one-frame step runs LevelOne's first
		// frame.
		Engine.Load("TitleScreen");
		Program.Step("1");
		Program.Step("1 click 100 180");
		Assert.Equal("LevelOne", Engine.scene);
		Program.Step("1");
	}

	[Fact]
	public void TitleMenuPlaysAndShowsControls()
	{
		Engine.Load("TitleScreen");
		Program.Step("1 click 150 230");
		Assert.Contains("controlsScreen", Drawn());
		Program.Step("1 click 600 490");
		Program.Step("1");
		// After the click on the controls screen and one more frame, the title shows its art and
		// its two buttons again.
		Assert.Equal(new[] { "startMenu", "button", "button" }, Drawn());
		Program.Step("1 click 100 180");
		Assert.Equal("LevelOne", Engine.scene);
	}

	[Fact]
	public void RoundStartsFullAndTimerRunsOnGameTime()
	{
		Play();
		Assert.Equal(100f, MainGameScript.maxNoise);
		Assert.Equal(0f, MainGameScript.currentNoise);
		// The first LevelOne frame in Play has already taken 1/60 s off the 60 s timer, and 60
		// more frames take a full second.
		Assert.Equal(60f - 1 / 60f, MainGameScript.timeLeft, 3);
		Program.Step("60");
		Assert.Equal(59f - 1 / 60f, MainGameScript.timeLeft, 3);
	}

	[Fact]
	public void WavesOfFiveComeAt2sThenEvery5sClearOfTheHuman()
	{
		Play();
		// Play's frame plus 118 frames is 119 frames, about 1.983 s, so the wave must appear in
		// the 120th frame, at 2 s.
		Program.Step("118");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Monster"));
		Program.Step("1");
		var wave = GameObject.FindGameObjectsWithTag("Monster");
		Assert.Equal(5, wave.Length);
		Vector3 human = At("Human");
		// Distance is measured in the x-z plane only, so the height at which the monsters are
		// cloned does not count.
		Assert.All(wave, m => Assert.True(Vector3.Distance(new Vector3(human.x, 0, human.z), new Vector3(m.transform.position.x, 0, m.transform.position.z)) > 2.5f));
		foreach (var m in wave)
			Object.Destroy(m);
		// The wave came at frame 120, so the next one is due at frame 420. After these 290 frames
		// the count is 410, still too early; the 20 frames below reach 430.
		Program.Step("290");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Monster"));
		Program.Step("20");
		Assert.Equal(5, GameObject.FindGameObjectsWithTag("Monster").Length);
	}

	[Fact]
	public void MonstersCloseInAndOneAtTheHumanLoses()
	{
		Play();
		var monster = Monster(2, -3);
		float before = Vector3.Distance(monster.transform.position, At("Human"));
		Program.Step("30");
		Assert.True(Vector3.Distance(monster.transform.position, At("Human")) < before - 0.3f);
		// The monster is placed about 0.42 units from the human, by the square root of 0.3² +
		// 0.3².
		monster.transform.position = At("Human") + new Vector3(0.3f, -0.3f, 0);
		Program.Step("1");
		Assert.Equal("LoseScreen", Engine.scene);
	}

	[Theory]
	[InlineData("LeftArrow", 0, -1)]
	[InlineData("RightArrow", 0, 1)]
	[InlineData("UpArrow", -1, 0)]
	[InlineData("DownArrow", 1, 0)]
	public void ArrowsMoveTheDogTwoUnitsASecond(string key, float dx, float dz)
	{
		Play();
		Vector3 before = At("Dog");
		// Thirty frames are 0.5 s, so a one-unit move means two units a second. Left and right
		// move along z, and up and down along x.
		Program.Step("30 " + key);
		Vector3 moved = At("Dog") - before;
		Assert.Equal(dx, moved.x, 3);
		Assert.Equal(dz, moved.z, 3);
	}

	[Fact]
	public void ArrowsTurnTheDogButNotWhilePaused()
	{
		Play();
		Program.Step("1 LeftArrow UpArrow");
		Vector3 facing = Find("DogHead").transform.forward;
		Assert.Equal(-0.7071f, facing.x, 3);
		Assert.Equal(-0.7071f, facing.z, 3);
		Program.Step("1 RightArrow");
		// A single RightArrow frame turns the head from the diagonal to face +z.
		Assert.Equal(1f, Find("DogHead").transform.forward.z, 3);
		// The click at this point pauses the game; the head must then keep facing +z even with
		// DownArrow held.
		Program.Step("1 click 760 560");
		Program.Step("1 DownArrow");
		Assert.Equal(1f, Find("DogHead").transform.forward.z, 3);
	}

	[Fact]
	public void BarkDestroysTheMonsterInFrontOnlyAndNotWhilePaused()
	{
		Play();
		// The dog stands at z 0. This monster is 2 units toward -z, which the head faces, and the
		// other is 1.5 units behind it.
		var front = Monster(2, -2);
		var behind = Monster(2, 1.5f);
		Program.Step("1 X");
		Assert.False(front);
		Assert.True(behind);
		// The expected value is written as 10 less 5/60, one frame's share of a 5-a-second drain.
		// The growl test below is written the same way, as 15 less 5 a second over 0.5 s.
		Assert.Equal(10f - 5 / 60f, MainGameScript.currentNoise, 3);
		Program.Step("1 click 760 560");
		float noise = MainGameScript.currentNoise;
		var whilePaused = Monster(2, -2);
		Program.Step("1 X");
		Assert.True(whilePaused);
		Assert.Equal(noise, MainGameScript.currentNoise);
	}

	[Fact]
	public void GrowlPushesTheMonsterInFrontAndCostsNoise()
	{
		Play();
		var monster = Monster(2, -1);
		float before = Vector3.Distance(monster.transform.position, At("DogHead"));
		Program.Step("30 Z");
		Assert.True(Vector3.Distance(monster.transform.position, At("DogHead")) > before + 0.5f);
		Assert.Equal((15f - 5f) / 2, MainGameScript.currentNoise, 2);
	}

	[Fact]
	public void NoiseDrainsToZeroAndTheRoundEnds()
	{
		Play();
		MainGameScript.currentNoise = 1;
		Program.Step("30");
		// One unit of noise is gone well within 30 frames, and the value must stop at 0 rather
		// than go negative.
		Assert.Equal(0f, MainGameScript.currentNoise);
		// A timer of 0.01 s runs out in one 1/60 s frame; the win needs noise still at 100 at that
		// moment. With the full timer left, the same noise ends in LoseScreen instead.
		MainGameScript.timeLeft = 0.01f;
		MainGameScript.currentNoise = 100;
		Program.Step("1");
		Assert.Equal("WinScreen", Engine.scene);
		Play();
		MainGameScript.currentNoise = 100;
		Program.Step("1");
		Assert.Equal("LoseScreen", Engine.scene);
	}

	[Fact]
	public void BarsFollowTimeAndNoise()
	{
		Play();
		MainGameScript.currentNoise = 50;
		Program.Step("59");
		// The bars scale with Screen.width and Screen.height, 800 and 600 here. The noise bar's
		// height is negative.
		Assert.Equal(800 * 0.6755f * MainGameScript.timeLeft / 60, Drawn("timeBar").width, 2);
		Assert.Equal(600 * -0.61f * MainGameScript.currentNoise / 100, Drawn("noiseBar").height, 2);
	}

	[Fact]
	public void PauseMenuStopsTimeAndItsButtonsWork()
	{
		Play();
		Program.Step("1 click 760 560");
		float paused = MainGameScript.timeLeft;
		Program.Step("30");
		// While paused, deltaTime is 0, so the timer does not move for the 30 frames.
		Assert.Equal(paused, MainGameScript.timeLeft);
		Assert.Contains("pauseMenu", Drawn());
		Program.Step("1 click 200 230");
		Assert.Contains("controlsScreen", Drawn());
		Program.Step("1 click 600 480");
		Program.Step("1 click 500 470");
		Assert.Equal(1f, Time.timeScale);
		Program.Step("1 click 760 560");
		Program.Step("1 click 200 170");
		Assert.Equal("LevelOne", Engine.scene);
		Program.Step("1");
		// Engine.Load does not reset Time.timeScale, so it must be back at 1 after the restart. A
		// timer of 60 s less one frame shows that the round began afresh.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(60f - 1 / 60f, MainGameScript.timeLeft, 3);
		Program.Step("1 click 760 560");
		Program.Step("1 click 200 285");
		Assert.Equal("TitleScreen", Engine.scene);
	}

	[Theory]
	[InlineData("WinScreen")]
	[InlineData("LoseScreen")]
	public void EndScreensReturnToTheTitleOnAnyClick(string screen)
	{
		Engine.Load(screen);
		Program.Step("1");
		Assert.Equal(screen, Engine.scene);
		Program.Step("1 click 400 300");
		Assert.Equal("TitleScreen", Engine.scene);
	}

	[Fact]
	public void CameraLooksAtTheDogAndFollowsItsZ()
	{
		Play();
		Program.Step("30 RightArrow");
		Program.Step("1");
		Vector3 camera = At("MainCamera"), dog = At("Dog");
		Assert.Equal(0.6f * dog.z, camera.z, 3);
		// xUnit rounds both values to one decimal place, so the camera must point at the dog to
		// within about 0.05 degrees.
		Assert.Equal(0f, Vector3.Angle(Find("MainCamera").transform.forward, dog - camera), 1);
	}

	[Fact]
	public void DogModelTouchingTheHumanPushesTheDogAlongTheNormal()
	{
		Play();
		Vector3 dog = At("Dog");
		// The model's radius and the human's radius are both 0.5. At 0.9 units apart they begin to
		// touch, and Collide runs before Update, so the push lands in this same frame.
		Find("Human").transform.position = dog - new Vector3(0.9f, 0, 0);
		Program.Step("1");
		Assert.Equal(dog.x + 0.15f, At("Dog").x, 3);
		Assert.Equal(dog.z, At("Dog").z, 3);
	}

	[Fact]
	public void HumanIdlesWalksStealsFor5sThenIdlesAndPicksAgain()
	{
		Play();
		// With no monsters in a wave, none come near the human during the long run below.
		Game().monstersPerWave = 0;
		var human = Find("Human").GetComponent<HumanState>();
		Assert.Equal(2, human.state);
		Program.Step("60");
		Assert.Equal(1, human.state);
		for (int frames = 0; human.state == 1 && frames < 600; frames++)
			Program.Step("1");
		Assert.Equal(3, human.state);
		// The loop stopped in the frame when stealing began, so these 295 frames leave it just
		// short of 5 s.
		Program.Step("295");
		Assert.Equal(3, human.state);
		foreach (var place in GameObject.FindGameObjectsWithTag("stealPlaces"))
			place.transform.position = new Vector3(2, 1, 3);
		Program.Step("10");
		Assert.Equal(2, human.state);
		Program.Step("50");
		Assert.Equal(2, human.state);
		Program.Step("15");
		Assert.Equal(1, human.state);
		Assert.Equal(new Vector3(2, 1, 3), human.target);
	}

	[Fact]
	public void HumanStartsOnTheFirstWaypoint()
	{
		Play();
		Transform human = Find("Human").transform;
		Assert.Equal(-2.57f, human.position.x, 3);
		Assert.Equal(2.1f, human.position.z, 3);
		// A y rotation of 270 faces -x, since a positive y rotation turns +z toward +x.
		Assert.Equal(270f, human.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void UnreadableLinesAreSaidAndSkipped()
	{
		Play();
		float time = MainGameScript.timeLeft;
		// Step reads the whole line before running anything. A bad frame count or an unknown key
		// name means no frames run, so the timer must not move.
		Assert.StartsWith("can't read", Program.Step("soon X"));
		Assert.StartsWith("can't read", Program.Step("5 Jump"));
		Assert.Equal(time, MainGameScript.timeLeft);
	}
}

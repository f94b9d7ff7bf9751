using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, so the stand-in's static scene and frame are never run by two tests at once.
public class GameTests
{
	/// <summary>
	/// Throws a NullReferenceException when no object has that name, because List.Find then returns
	/// null; GetComponent gives the first match or null.
	/// </summary>
	static T Find<T>(string name) where T : Component
	{
		return GameObject.scene.Find(o => o.name == name).GetComponent<T>();
	}

	/// <summary>
	/// These look the object up again on every read, so after a scene reload they return the newly
	/// built objects rather than the old ones.
	/// </summary>
	static Player player { get { return Find<Player>("Player"); } }
	static Model model { get { return Find<Model>("Model"); } }
	static Manager manager { get { return Find<Manager>("Manager"); } }

	[Fact]
	public void IntroFadesTheImageAndSkipLoadsTheLevel()
	{
		Program.Open("00");
		Program.Command("3");
		Assert.Equal(0.97f, Find<CanvasRenderer>("Image").GetAlpha(), 4);
		// A button press runs no frame, only EndFrame, so the scene Skip asks for is loaded before
		// the next line reads SceneManager.loaded.
		Program.Command("skip");
		Assert.Equal("01", SceneManager.loaded);
	}

	[Fact]
	public void KeysSteerThePlayerOnItsWave()
	{
		Program.Open("01");
		// Two frames let each script's Start run, since Frame calls Start before FixedUpdate on a
		// script's first frame, before the values to compare are captured.
		Program.Command("2");
		float time = player.time;
		float multiplier = player.multiplier;
		// The key counts only for this one frame, because Command clears Input.held after its
		// frames. The expected position uses the time from before the frame's 0.02 step.
		Program.Command("1 d");
		Assert.Equal(multiplier - 0.02f, player.multiplier, 4);
		Assert.Equal(time, player.transform.position.x);
		Assert.Equal(Mathf.Sin(time * 0.3f) * multiplier, player.transform.position.y, 4);
		Assert.Equal(time + 0.02f, player.time, 4);
		Program.Command("1 a");
		Assert.Equal(multiplier, player.multiplier, 4);
		// Holding both keys together is expected to leave the multiplier where it was.
		Program.Command("1 a d");
		Assert.Equal(multiplier, player.multiplier, 4);
	}

	[Fact]
	public void TouchSteersDownAndReleaseStops()
	{
		Program.Open("01");
		// Unlike a key, the touch value stays set across the following frames until "touch 0" is
		// pressed.
		Program.Command("touch -1");
		Program.Command("2");
		Assert.Equal(1.96f, player.multiplier, 4);
		Program.Command("touch 0");
		Program.Command("2");
		Assert.Equal(1.96f, player.multiplier, 4);
	}

	[Fact]
	public void ModelStandsOnItsWaveFromTime3()
	{
		Program.Open("01");
		Program.Command("1");
		Assert.Equal(3, model.transform.position.x);
		Assert.Equal(Mathf.Sin(3 * 0.3f) * 2, model.transform.position.y, 4);
		Assert.Equal(1, model.transform.position.z);
		Assert.Equal(3.02f, model.time, 4);
	}

	[Fact]
	public void CameraStands2Point5BehindThePlayer()
	{
		Program.Open("01");
		Program.Command("10");
		Assert.Equal(new Vector3(player.transform.position.x - 2.5f, 0, -500), Find<CameraMovement>("Camera").transform.position);
	}

	[Fact]
	public void HoldingTheMatchPast25RaisesTheLevel()
	{
		Program.Open("01");
		Program.Command("1");
		player.multiplier = -2;
		// The 300-frame cap makes a match that never levels up fail at the assert instead of
		// looping forever.
		for (int i = 0; i < 300 && manager.level == 0; i++)
		{
			Program.Command("1");
		}
		Assert.Equal(1, manager.level);
		Assert.Equal(0, manager.haschich);
		Assert.Equal(0.04f, player.dificulty);
		Assert.Equal(0.04f, model.dificulty);
		Assert.Equal(0.5f, player.frequency, 4);
		Assert.Equal(0.5f, model.frequency, 4);
		Assert.Equal(1, player.trail.positionCount);
		Assert.Equal(1, model.trail.positionCount);
		Assert.Equal(new Color(1, 0, 0, 1), player.trail.startColor);
		Assert.Equal(new Color(155f / 255f, 0, 0, 1), model.trail.endColor);
		Assert.Equal(new Vector3(0, 800, 0), manager.images[0].transform.position);
		Assert.InRange(model.multiplier, -5, 4);
		Assert.Equal(new Vector3(player.time, player.senoide(player.time), 0), player.transform.position);
	}

	[Fact]
	public void OffTheMatchHaschichDrainsToZeroAndTheSoundPauses()
	{
		Program.Open("01");
		Program.Command("1");
		AudioSource somQ = Find<AudioSource>("somQ");
		// This multiplier should raise haschich by 0.1 in one frame, while the next one should
		// drain it back to 0 and pause somQ.
		player.multiplier = -2.25f;
		Program.Command("1");
		Assert.Equal(0.1f, manager.haschich, 4);
		Assert.True(somQ.isPlaying);
		player.multiplier = -1.65f;
		Program.Command("1");
		Assert.Equal(0, manager.haschich, 4);
		Assert.False(somQ.isPlaying);
		// A negative haschich is expected to be brought back up to 0 by the next frame.
		manager.haschich = -0.05f;
		Program.Command("1");
		Assert.Equal(0, manager.haschich);
	}

	[Fact]
	public void EachLevelRerollsTheModelAwayFrom0AndTheLastAndLevels8To10TakeTheirOwnGradients()
	{
		Program.Open("01");
		Program.Command("1");
		for (int level = 1; level <= 10; level++)
		{
			float previous = model.multiplier;
			// 26 is past the threshold of 25, so one frame is enough to raise the level.
			manager.haschich = 26;
			Program.Command("1");
			Assert.True(System.Math.Abs(model.multiplier) >= 0.5f && System.Math.Abs(model.multiplier - previous) >= 1.5f);
			Assert.Equal(level, manager.level);
			GradientColorKey[] playerKeys = player.trail.colorGradient.colorKeys;
			GradientColorKey[] modelKeys = model.trail.colorGradient.colorKeys;
			Assert.Equal(level < 8, playerKeys.Length == 1 && modelKeys.Length == 1);
			Assert.Equal(Color.white, playerKeys[0].color);
			Assert.Equal(level < 8 ? Color.white : Color.black, modelKeys[0].color);
		}
	}

	[Fact]
	public void HudShowsTheLevelsWavelengthAndName()
	{
		Program.Open("01");
		Program.Command("1");
		// Labels are cleared before each frame's OnGUI, so Single checks that exactly one label
		// was drawn.
		Assert.Equal(" Level: 0                  Comprimento de onda: 1000nm                     INFRAVERMELHO", Assert.Single(GUILayout.labels));
	}

	[Fact]
	public void ControllFreezesAndThenGivesBackTheDificulty()
	{
		Program.Open("01");
		Program.Command("1");
		Program.Command("pause");
		float time = player.time;
		float modelTime = model.time;
		float multiplier = player.multiplier;
		Program.Command("5 a");
		Assert.Equal(time, player.time);
		Assert.Equal(modelTime, model.time);
		Assert.Equal(multiplier, player.multiplier);
		manager.haschich = 26;
		Program.Command("1");
		Assert.Equal(1, manager.level);
		Assert.Equal(time, player.time);
		Program.Command("pause");
		Program.Command("1");
		Assert.Equal(0.04f, player.dificulty);
		Assert.Equal(0.04f, model.dificulty);
		Assert.Equal(time + 0.04f, player.time, 4);
	}

	[Fact]
	public void LeavingTheBandAboveOrBelowReloadsTheLevelFromZero()
	{
		Program.Open("01");
		// Each pass reads the manager again, because the scene is rebuilt within the frame that
		// notices the player has left the band.
		foreach (float y in new float[] { 5.3f, -5.3f })
		{
			Program.Command("1");
			Manager old = manager;
			old.level = 3;
			player.transform.position = new Vector3(0, y, 0);
			Program.Command("1");
			Assert.Equal("01", SceneManager.loaded);
			Assert.NotSame(old, manager);
			Assert.Equal(0, manager.level);
		}
	}

	[Fact]
	public void ClearingLevel10LoadsTheClosingSceneThenTheLevelAgain()
	{
		Program.Open("01");
		Program.Command("1");
		manager.level = 10;
		manager.haschich = 26;
		Program.Command("1");
		Assert.Equal("02", SceneManager.loaded);
		// One frame in scene 02 is expected to load 01 again.
		Program.Command("1");
		Assert.Equal("01", SceneManager.loaded);
	}
}

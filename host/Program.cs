// Does the Unity player's part for the scripts in src/: builds each scene's objects and buttons,
// runs frames on the stand-in in stubs/UnityEngine from commands typed on stdin, and prints the screen.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// The buttons of the scene now loaded, by the name typed to press them; touch takes a number.
	/// </summary>
	public static Dictionary<string, Action<int>> buttons = new Dictionary<string, Action<int>>();

	static void Main()
	{
		Open("00");
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
			Console.Write(Screen());
		}
	}

	public static void Open(string scene)
	{
		SceneManager.build = Build;
		SceneManager.LoadScene(scene);
		SceneManager.EndFrame();
	}

	static void Build(string scene)
	{
		buttons.Clear();
		if (scene == "00")
		{
			GameObject image = new GameObject("Image");
			image.tag = "EditorOnly";
			Menu menu = new GameObject("Menu").AddComponent<Menu>();
			menu.c = image.AddComponent<CanvasRenderer>();
			buttons["skip"] = i => menu.Skip();
		}
		else if (scene == "01")
		{
			GameObject playerObject = new GameObject("Player");
			playerObject.AddComponent<TrailRenderer>();
			Player player = playerObject.AddComponent<Player>();
			player.s = playerObject.AddComponent<Collider>();
			GameObject modelObject = new GameObject("Model");
			modelObject.AddComponent<TrailRenderer>();
			modelObject.AddComponent<Model>();
			Manager manager = new GameObject("Manager").AddComponent<Manager>();
			manager.playerObject = playerObject;
			manager.modelObject = modelObject;
			manager.somQ = new GameObject("somQ").AddComponent<AudioSource>();
			manager.som = new GameObject("som").AddComponent<AudioSource>();
			manager.f = new Font();
			manager.images = new GameObject[] { new GameObject("Instructions") };
			new GameObject("Camera").AddComponent<CameraMovement>().target = playerObject;
			buttons["pause"] = i => manager.Controll();
			buttons["touch"] = player.Touch;
		}
		else if (scene == "02")
		{
			new GameObject("Scener").AddComponent<Scener>();
		}
	}

	/// <summary>
	/// "N [KEY...]" runs N frames holding those keys; a button's name presses it; anything else prints help.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int n = 0;
		if (words.Length > 0 && int.TryParse(words[0], out n))
		{
			Input.held = new HashSet<string>(words[1..]);
			for (int i = 0; i < n; i++)
			{
				SceneManager.Frame();
			}
			Input.held.Clear();
		}
		else if (words.Length > 0 && buttons.ContainsKey(words[0]) && (words.Length == 1 || int.TryParse(words[1], out n)))
		{
			buttons[words[0]](n);
			SceneManager.EndFrame();
		}
		else
		{
			Console.WriteLine("Commands: N [KEY...] runs N frames holding the keys (a, d); buttons here: " + string.Join(", ", buttons.Keys) + " (touch takes 1, -1 or 0)");
		}
	}

	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("Scene " + SceneManager.loaded + "\n");
		foreach (string label in GUILayout.labels)
		{
			screen.Append("Label:" + label + "\n");
		}
		foreach (GameObject o in GameObject.scene)
		{
			screen.Append(o.name + " " + o.transform.position);
			foreach (Component component in o.GetComponents<Component>())
			{
				if (component is TrailRenderer trail)
				{
					screen.Append(" trail " + trail.startColor + " " + trail.positionCount + " points");
				}
				if (component is CanvasRenderer image)
				{
					screen.Append(" alpha " + image.GetAlpha().ToString("F2"));
				}
				if (component is AudioSource sound)
				{
					screen.Append(sound.isPlaying ? " playing" : " paused");
				}
			}
			screen.Append("\n");
		}
		return screen.ToString();
	}
}

// A plain stand-in for the Unity engine, not Unity itself: only the types and members that src/ and
// host/ call, each doing its small real work, and the frame that Unity's player loop runs.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color magenta { get { return new Color(1, 0, 1, 1); } }

		public override string ToString()
		{
			return "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
		}
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color color, float time)
		{
			this.color = color;
			this.time = time;
		}
	}

	public struct GradientAlphaKey
	{
		public float alpha;
		public float time;

		public GradientAlphaKey(float alpha, float time)
		{
			this.alpha = alpha;
			this.time = time;
		}
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys;
		public GradientAlphaKey[] alphaKeys;

		public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys)
		{
			this.colorKeys = colorKeys;
			this.alphaKeys = alphaKeys;
		}
	}

	public static class Mathf
	{
		public static float Sin(float f)
		{
			return (float)System.Math.Sin(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float value { get { return (float)random.NextDouble(); } }

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Input
	{
		/// <summary>
		/// The keys the host holds down.
		/// </summary>
		public static HashSet<string> held = new HashSet<string>();

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}
	}

	public class GameObject
	{
		/// <summary>
		/// The objects of the scene now loaded, in the order they were made.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject>();

		public string name;
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			T[] found = GetComponents<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in components)
			{
				if (component is T)
				{
					found.Add((T)component);
				}
			}
			return found.ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(o => o.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>
		/// Calls the script's own method of that name, private or public, as Unity does.
		/// </summary>
		internal void Send(string method)
		{
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
			{
				info.Invoke(this, null);
			}
		}
	}

	public class Collider : Component
	{
	}

	public class TrailRenderer : Component
	{
		Gradient gradient = new Gradient();
		List<Vector3> points = new List<Vector3>();
		public Color startColor = Color.white;
		public Color endColor = Color.white;

		/// <summary>
		/// The renderer keeps its own copy, so a gradient changed after it is set leaves the trail as it was.
		/// </summary>
		public Gradient colorGradient
		{
			get { return gradient; }
			set
			{
				gradient = new Gradient();
				gradient.SetKeys(value.colorKeys, value.alphaKeys);
			}
		}

		public int positionCount { get { return points.Count; } }

		internal void Record()
		{
			points.Add(transform.position);
		}

		public void Clear()
		{
			points.Clear();
		}
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// A new source plays, as Unity's play on awake does.
		/// </summary>
		public bool isPlaying { get; private set; } = true;

		public void Pause()
		{
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = true;
		}
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1;

		public float GetAlpha()
		{
			return alpha;
		}

		public void SetAlpha(float alpha)
		{
			this.alpha = alpha;
		}
	}

	public class Font
	{
	}

	public class GUISkin
	{
		public Font font;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();
	}

	public static class GUILayout
	{
		/// <summary>
		/// The labels drawn in the last frame's OnGUI.
		/// </summary>
		public static List<string> labels = new List<string>();

		public static void Label(string text)
		{
			labels.Add(text);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Builds the objects of a scene by its name; the host sets it.
		/// </summary>
		public static System.Action<string> build;
		public static string loaded;
		static string next;

		public static void LoadScene(string sceneName)
		{
			next = sceneName;
		}

		/// <summary>
		/// One frame over the objects of the scene now loaded, in the order they were made.
		/// </summary>
		public static void Frame()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			List<TrailRenderer> trails = new List<TrailRenderer>();
			foreach (GameObject o in GameObject.scene)
			{
				scripts.AddRange(o.GetComponents<MonoBehaviour>());
				trails.AddRange(o.GetComponents<TrailRenderer>());
			}
			foreach (MonoBehaviour script in scripts)
			{
				if (!script.started)
				{
					script.started = true;
					script.Send("Start");
				}
			}
			scripts.ForEach(script => script.Send("FixedUpdate"));
			scripts.ForEach(script => script.Send("Update"));
			trails.ForEach(trail => trail.Record());
			GUILayout.labels.Clear();
			scripts.ForEach(script => script.Send("OnGUI"));
			EndFrame();
		}

		/// <summary>
		/// Loads the scene asked for since the last frame ended: the old objects go, the new ones are built.
		/// </summary>
		public static void EndFrame()
		{
			if (next != null)
			{
				GameObject.scene.Clear();
				GUILayout.labels.Clear();
				loaded = next;
				next = null;
				build(loaded);
			}
		}
	}
}

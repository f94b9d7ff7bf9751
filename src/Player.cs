/*
 * Traces the same sine curve as Model, but its amplitude can be steered: each frame it drifts by
 * dificulty × ponei, set through Touch, and the a and d keys add or subtract dificulty. Manager
 * compares this multiplier with the model's and sets frequency, dificulty and trail colours.
 * Leaving the ±5.2 band reloads scene "01".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour 
{
	public int ponei;
	public float time;
	public TrailRenderer trail;
	public Collider s;
	public float multiplier = 2f;
	public float frequency = 0.3f;
	public float dificulty = 0.02f;
	Color[] colors = new Color[]
	{
		new Color(0,0,0,0),
		new Color(255f/255f,0f,0f,1f),
		new Color(255f/255f,0.46f,0.08f,1f),
		new Color(255f/255f,0.92f,0.016f,1f),
		new Color(0f,255f/255f,0f,1f),
		new Color(0f,255f/255f,255f/255f,1f),
		new Color(0f,0f,255f/255f,1f),
		new Color(255f/255f,0f,255f/255f,1f),
		new Color(0f,0f,0f,1f),
		new Color(0f, 0f, 0f, 1f),
		new Color(0f, 0f, 0f, 1f)
	};

	// Use this for initialization
	void Start ()
	{
		trail = gameObject.GetComponent<TrailRenderer>();

		Gradient gradient = new Gradient();
		gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.white, 0.0f), new GradientColorKey(Color.red, 0.25f), new GradientColorKey(Color.white, 0.5f), new GradientColorKey(Color.red, 1.0f), new GradientColorKey(Color.white, 0.0f), new GradientColorKey(Color.red, 0.25f), new GradientColorKey(Color.white, 0.5f), new GradientColorKey(Color.red, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

		trail.colorGradient = gradient;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Checked on collider s's object before this frame's move, so the restart reacts to last
		// frame's position.
		if (s.transform.position.y > 5.2 || s.transform.position.y < -5.2)
		{
			SceneManager.LoadScene("01");
		}

		transform.position = new Vector3(time, senoide (time), 0);
		time += dificulty;
		// With dificulty 0.02 and ponei 1, the amplitude grows 0.02 per frame, plus 0.02 more
		// while a is held; when paused, dificulty is 0 and neither input changes it.
		multiplier += dificulty*ponei;
		if(Input.GetKey("a"))
		{
			multiplier += dificulty;
		}
		if (Input.GetKey("d"))
		{
			multiplier -= dificulty;
		}
	}



	public float senoide(float t)
	{
		return Mathf.Sin (t*frequency)*multiplier;
	}

	public void Touch(int i)
	{
		ponei = i;
	}


	public void changeColor(int level)
	{
		trail.startColor = colors[level];
		trail.endColor = colors[level];
	}
}

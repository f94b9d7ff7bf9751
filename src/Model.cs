/*
 * Moves its object along x = time, y = sin(time × frequency) × multiplier, adding dificulty to
 * time every frame, and colours its TrailRenderer. Manager rewrites multiplier, frequency and
 * dificulty on each level-up, and the player must match the negative of multiplier.
 */
using UnityEngine;

public class Model : MonoBehaviour 
{
	public TrailRenderer trail;
	public float multiplier = 2f;
	public float frequency = 0.3f;
	public float dificulty = 0.02f;
	public float time = 3f;
	Color[] colors = new Color[]
	{
		new Color(0,0,0,0),
		new Color(155f/255f,0f,0f,1f),
		new Color(140f/255f,70f/255f,0f,1f),
		new Color(190f/255f,195f/255f,0f,1f),
		new Color(0f,110f/255f,0f,1f),
		new Color(0f,100f/255f,110f/255f,1f),
		new Color(0f,0f,100f/255f,1f),
		new Color(100f/255f,0f,100f/255f,1f),
		new Color(0f,0f,0f,1f),
		new Color(0f, 0f, 0f, 1f),
		new Color(0f, 0f, 0f, 1f)
	};

	// Use this for initialization
	void Start ()
	{
        
		trail = gameObject.GetComponent<TrailRenderer>();

		Gradient gradient = new Gradient();
		gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.black, 0.0f), new GradientColorKey(Color.red, 0.25f), new GradientColorKey(Color.black, 0.5f), new GradientColorKey(Color.red, 1.0f), new GradientColorKey(Color.black, 0.0f), new GradientColorKey(Color.red, 0.25f), new GradientColorKey(Color.black, 0.5f), new GradientColorKey(Color.red, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

		trail.colorGradient = gradient;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Drawn at z = 1, one unit along z from the player; time starts at 3 by field default.
		transform.position = new Vector3(time, senoide (time), 1);
		time += dificulty;
	}

	public float senoide(float t)
	{
		return Mathf.Sin (t*frequency)*multiplier;
	}

	/// <summary>
	/// level indexes the 11-entry colors table, so it must be 0–10; entry 0 is fully transparent.
	/// </summary>
	public void changeColor(int level)
	{
		trail.startColor = colors[level];
		trail.endColor = colors[level];
	}
}

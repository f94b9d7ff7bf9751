/*
 * Runs level progression by comparing the Player and Model sine curves. FixedUpdate raises
 * haschich while the player's amplitude is close to the negative of the model's, and lowers it
 * otherwise, pausing or resuming the somQ loop to match. Once haschich passes haschichLimit,
 * Update advances level: it recolours and clears both trails, picks a new model amplitude and
 * pushes the level's speed and frequency into both curves. After level 10 it loads scene "02"
 * instead. Pause and Resume freeze and restore both curves through their dificulty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Manager : MonoBehaviour 
{
	
	/// <summary>
	/// Index into dificulties, comprimento and names, and passed to changeColor; it must stay
	/// within 0–10, the range of those 11-entry tables.
	/// </summary>
	public int level;

	private Player player;
	private Model model;
	public GameObject playerObject;
	public GameObject modelObject;
	/// <summary>
	/// Per-level amount added to each curve's time every frame, chosen by level on a level-up.
	/// </summary>
	private float[] dificulties = new float[]{0.02f, 0.04f, 0.06f, 0.08f, 0.1f, 0.12f, 0.14f, 0.16f, 0.2f, 0.25f, 0.31f};
	private float[] comprimento = new float[]{1000, 740, 640, 580, 520, 480, 420, 360, 10, 0.01f, 0.001f};
	private float accept = 0.3f;
	private float dificulty;

	private float previousmultiplier;
	private float frequency;

	//Sons
	public AudioSource somQ;
	public AudioSource som;

	//Haschich
	public float haschich;
	/// <summary>
	/// haschich gains 0.1 per matched fixed step and loses 0.1 per unmatched one, so reaching 25
	/// from zero takes more than 250 matched steps beyond the unmatched ones.
	/// </summary>
	private float haschichLimit = 25;
	public Font f;

	private string[] names = new string[]{"INFRAVERMELHO", "VERMELHO", "LARANJA", "AMARELO", "VERDE", "CIANO", "ANIL", "MAGENTA", "ULTRAVIOLETA", "RAIO - X", "RAIO GAMA"};

	private float previousDificulty;
	private bool pauseResume;
	public GameObject[] images;

	//Use this for initialization
	void Start () 
	{
		player = playerObject.GetComponent<Player>();
		model = modelObject.GetComponent<Model>();
		dificulty = 0.02f;
		frequency = 0.3f;
		somQ.Pause();
	}

	void FixedUpdate()
	{
		// With model.multiplier 2, the player's multiplier must lie in [-2.3, -1.7], so the two
		// curves are near mirror images.
		if (player.multiplier <= -model.multiplier + accept && player.multiplier >= -model.multiplier - accept) 
		{
			haschich += 0.1f;
			somQ.UnPause();
		}
		else
		{
			// Subtracting 0.1 in float can leave haschich slightly below zero; the next unmatched
			// step clamps it to 0.
			if(haschich > 0)
			{
				haschich -= 0.1f;
				somQ.Pause();
			}
			else if (haschich < 0)
			{
				haschich = 0;
			}
		}
	}

	//Update is called once per frame
	void Update ()
	{
		
			if(haschich > haschichLimit)
			{
			for(int i = 0; i < images.Length; i++)
			{
				images[i].transform.position = new Vector3(0,800, 0);
			}
			
				// On the final clear, both amplitudes are zeroed and scene "02" is loaded. The
				// level < 10 block is skipped, so level stays 10, a valid index for OnGUI.
				if(level == 10)
				{
				player.multiplier = 0;
				model.multiplier = 0;
					SceneManager.LoadScene("02");
				}

				if(level < 10)
				{
					level += 1;
					somQ.Pause();
					player.trail.Clear();
					model.trail.Clear();
				// Replaces the multi-key gradient from Start or an earlier level before
				// changeColor applies the level colour; levels 8–10 then set their own patterns.
				Gradient whiteGradient = new Gradient();
				whiteGradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.white, 0.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

				player.trail.colorGradient = whiteGradient;
				model.trail.colorGradient = whiteGradient;

					player.changeColor(level);
					model.changeColor(level);
				
				if (level == 8) 
					{
						Gradient gradient = new Gradient();
						gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.magenta, 0.25f), new GradientColorKey(Color.white, 0.5f), new GradientColorKey(Color.magenta, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

						player.trail.colorGradient = gradient;

						gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.black, 0f), new GradientColorKey(Color.magenta, 0.25f), new GradientColorKey(Color.black, 0.5f), new GradientColorKey(Color.magenta, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

						model.trail.colorGradient = gradient;
					}

				if (level == 9) 
					{
						Gradient gradient = new Gradient();
						gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.black, 0.25f), new GradientColorKey(Color.white, 0.5f), new GradientColorKey(Color.black, 1.0f), new GradientColorKey(Color.white, 0), new GradientColorKey(Color.black, 0.25f), new GradientColorKey(Color.white, 0.5f), new GradientColorKey(Color.black, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

						player.trail.colorGradient = gradient;
						gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.black, 0f), new GradientColorKey(Color.white, 0.25f), new GradientColorKey(Color.black, 0.5f), new GradientColorKey(Color.white, 1.0f), new GradientColorKey(Color.black, 0), new GradientColorKey(Color.white, 0.25f), new GradientColorKey(Color.black, 0.5f), new GradientColorKey(Color.white, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});
						model.trail.colorGradient = gradient;
					}

				if (level == 10) 
					{

						Gradient gradient = new Gradient();
						gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.magenta, 1.0f), new GradientColorKey(Color.white, 0), new GradientColorKey(Color.green, 1.0f), new GradientColorKey(Color.white, 0), new GradientColorKey(Color.magenta, 1.0f), new GradientColorKey(Color.white, 0), new GradientColorKey(Color.green, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});

						player.trail.colorGradient = gradient;
						gradient.SetKeys(new GradientColorKey[]{new GradientColorKey(Color.black, 0f), new GradientColorKey(Color.green, 1.0f), new GradientColorKey(Color.black, 0), new GradientColorKey(Color.magenta, 1.0f), new GradientColorKey(Color.black, 0), new GradientColorKey(Color.green, 1.0f), new GradientColorKey(Color.black, 0), new GradientColorKey(Color.magenta, 1.0f)},new GradientAlphaKey[]{new GradientAlphaKey(1f, 1.0f), new GradientAlphaKey(1f, 0.0f)});
						

						model.trail.colorGradient = gradient;
					}

				haschich = 0;
				// Random.value (0–1) plus an integer from -5 to 3 gives [-5, 4]. The loop rejects
				// values near zero and within 1.5 of the previous amplitude; a previous value of 2
				// leaves only [-5, -0.5] or [3.5, 4].
				previousmultiplier = model.multiplier;
					do
					{
						model.multiplier = Random.value + Random.Range (-5, 4);
					} while((model.multiplier > -0.5f && model.multiplier < 0.5f) || (model.multiplier - previousmultiplier > -1.5f &&  model.multiplier - previousmultiplier < 1.5f));

				// Frequency rises 0.2 per level from the 0.3 set in Start, so level 1 runs at 0.5
				// and level 10 at 2.3.
				dificulty = dificulties[level];
					frequency += 0.2f;
					player.dificulty = dificulty;
					player.frequency = frequency;

					model.dificulty = dificulty;
					model.frequency = frequency;
					// A level cleared while paused keeps the game frozen until Controll resumes it.
					if (pauseResume)
					{
						Pause ();
					}

					// Sets each curve's object to the point its updated curve gives for its
					// current time.
					player.trail.gameObject.transform.position = new Vector3(player.time, player.senoide (player.time), 0);
					model.trail.gameObject.transform.position = new Vector3(model.time, model.senoide (model.time), 0);

				}
			}

	}

	void OnGUI()
	{
		GUI.color = Color.black;
		GUI.skin.font = f;
		GUILayout.Label(" Level: " + level.ToString() + "                  Comprimento de onda: " + comprimento[level].ToString() + "nm                     " + names[level]);
	}

	/// <summary>
	/// Keeping the state in pauseResume makes Pause and Resume alternate, so previousDificulty
	/// never takes the 0 a second Pause would save.
	/// </summary>
	public void Controll()
	{
		pauseResume = !pauseResume;

		if (pauseResume)
		{
			Pause ();
		}
		else
		{
			Resume ();
		}
	}

	/// <summary>
	/// Player and Model advance time, and the player its amplitude, by dificulty each frame, so
	/// zero freezes both.
	/// </summary>
	public void Pause ()
	{
		previousDificulty = dificulty; // Salva a dificuldade atual em uma variavel auxiliar.
		dificulty = 0; // Seta a dificuldade para 0, interrompendo o jogo.
		player.dificulty = dificulty; // Seta a dificuldade do player para 0, interrompendo o jogo.
		model.dificulty = dificulty; // Seta a dificuldade do model para 0, interrompendo o jogo.
	}

	/// <summary>
	/// After a level-up while paused, this restores the new level's speed, because Update set
	/// dificulty before re-pausing.
	/// </summary>
	public void Resume ()
	{
		dificulty = previousDificulty; // Retorna a dificuldade para dificuldade atual.
		player.dificulty = dificulty; // Retorna a dificuldade do player para a dificuldade atual.
		model.dificulty = dificulty; // Retorna a dificuldade do model para a dificuldade atual.
	}
}

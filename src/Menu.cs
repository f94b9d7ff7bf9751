using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	// Use this for initialization
	GameObject imageObject;
	/// <summary>
	/// Its alpha drops 0.01 per frame while above 0, so a full fade from 1 takes about 100 frames.
	/// </summary>
	public CanvasRenderer c;
	void Start () {
		imageObject = GameObject.FindGameObjectWithTag ("EditorOnly");
	}

	// Update is called once per frame
	void Update () {
		// The step is per frame, so the fade speed depends on the frame rate.
		if (c.GetAlpha () > 0.00f) {
			c.SetAlpha (c.GetAlpha () - 0.01f);
		}
	}
	public void Skip () {
		SceneManager.LoadScene("01");
	}
}

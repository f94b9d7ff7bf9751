using UnityEngine;
using UnityEngine.SceneManagement;

public class Scener : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		// This scene only forwards straight to scene "01" on its first frame.
		SceneManager.LoadScene("01");

	}
	

}

using UnityEngine;

/// <summary>
/// Kept alive across scenes so Escape works on every screen: Game goes to Results, Results, Options
/// and About go to Start, and Start quits.
/// </summary>
public class AndroidBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
        //it won't destroy the gameObject when a new scene is loaded
        DontDestroyOnLoad(gameObject);
        
	}
	
	// Update is called once per frame
	void Update () {

        // Each test checks the scene name, so one press matches at most one branch.
        if (Application.loadedLevelName == "Game" && Input.GetKeyDown(KeyCode.Escape))
        {
            GameManager.SaveScore(gameLogic.totalScore);
            Application.LoadLevel("Results");
        }
        if (Application.loadedLevelName == "Results" && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Start");
        }
        if (Application.loadedLevelName == "Options" && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Start");
        }
        if (Application.loadedLevelName == "About" && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("Start");
        }
        if (Application.loadedLevelName == "Start" && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
	}

    
}

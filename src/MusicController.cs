using UnityEngine;

public class MusicController : MonoBehaviour {

    /// <summary>
    /// Persists, then jumps straight to the Start scene, so this scene only boots the game.
    /// </summary>
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Application.LoadLevel("Start");
    }
	
	// Update is called once per frame
	void Update () {
	}
}

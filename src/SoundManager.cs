using UnityEngine;

public class SoundManager : MonoBehaviour {

    //check if sound is on, the find the current audiosource and set it's on/off state
    public AudioSource audioSource;
    /// <summary>
    /// Holds whichever SoundManager woke last.
    /// </summary>
    public static SoundManager instance;//add an instance

	// Use this for initialization
	void Awake () {
        instance = this;
        DontDestroyOnLoad(gameObject);
        PrepareGameSound();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}


    public void PrepareGameSound()
    {
        // A first run with no stored value starts with sound on.
        if (!PlayerPrefs.HasKey("Sound"))
        {
            PlayerPrefs.SetInt("Sound", 1);
            //because it doesn't exsist
        }

        // Only 0 and 1 change mute; any other stored value leaves it as it was.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioSource.mute = true;
        }

        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            audioSource.mute = false;
        }


    }
}

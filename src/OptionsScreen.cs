/*
 * Options screen: shows the saved high score and a sound toggle whose sprite follows the "Sound"
 * preference; a click flips the preference, has SoundManager mute or unmute audio, then refreshes
 * the sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsScreen : MonoBehaviour {

    //we have two images, one for 'On', other for 'Off'
    public Image soundImage;
    public Sprite[] soundSprits;
    public Text highScore;

	// Use this for initialization
	void Start () {
        highScore.text = GameManager.GetHighScore().ToString();
        PrepareMyImage();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void PrepareMyImage()
    {
        // Sprite index 1 means sound on (value 1); any other value, including a missing key read
        // as 0, shows index 0.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            soundImage.sprite = soundSprits[1];
        }
        else
        {
            soundImage.sprite = soundSprits[0];

        }
    }

    public void SoundButtonClicked()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            PlayerPrefs.SetInt("Sound", 0);
            SoundManager.instance.PrepareGameSound();
            PrepareMyImage();
        }
        else
        {
            
            PlayerPrefs.SetInt("Sound", 1);
            SoundManager.instance.PrepareGameSound();
            
            PrepareMyImage();
        }
        
    }

}

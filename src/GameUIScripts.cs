/*
 * Handles menu buttons: it records the game mode in the "Timer" preference, which Start resets to
 * free play, dims all buttons but the pressed one and btn_Start, clears the saved high score, and
 * saves the score before loading a scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameUIScripts : MonoBehaviour {

    public OptionsScreen optionsScreen;
    private static Dictionary<string, int> scoreTable;

	// Use this for initialization
	void Start () {
        //set time attack to off
        PlayerPrefs.SetInt("Timer", 0);
	}

    public void DeleteScores()
    {
        
        PlayerPrefs.DeleteKey(GameManager.scoreCommonName);

        // Set directly because OptionsScreen reads the high score only in its Start.
        optionsScreen.highScore.text = "0";
        
        
    }

    public void dimOtherButtons(Button callingBut)
    {
        Button[] allButtons = GetComponentsInChildren<Button>();
        Slider slider = GetComponentInChildren<Slider>();

        slider.interactable = false;

        foreach (Button b in allButtons)
        {
            if (b.name != callingBut.name && b.name != "btn_Start")
            {
                print(b.name);
                //search for an image and set it's value
                b.image.color = new Color(0.509f, 0.509f, 0.509f, 0.4f);//0.509 --> 129/255
            }
            else if(b.name == "btn_Start"){
                //don't disable, this button cannot be canged
                b.interactable = true;
            }
            else if (b.name == "btn_TimeAttack")
            {
                // Reached only when the pressed button is btn_TimeAttack, so the slider stays
                // locked for any other mode.
                slider.interactable = true;
            }
        }
        
        // Same grey at full alpha, so the pressed button stands out from the 0.4-alpha rest.
        callingBut.image.color = new Color(0.509f, 0.509f, 0.509f, 1f);
    }

    
    public void GameMode(string type)
    {
        // Other strings leave "Timer" as it was.
        switch (type)
        {
            case "TimeAttack":
                PlayerPrefs.SetInt("Timer", 1);
                break;
            case "FreePlay":
                PlayerPrefs.SetInt("Timer", 0);
                break;
        }
    }

    public void loadScene(string scene)
    {
        GameManager.SaveScore(gameLogic.totalScore);
        Application.LoadLevel(scene);
    }

}

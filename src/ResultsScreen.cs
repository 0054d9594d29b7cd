using UnityEngine;
using UnityEngine.UI;

public class ResultsScreen : MonoBehaviour {

    public Text score;
    public Text highScore;

	// Use this for initialization
	void Start () {
        score.text = gameLogic.totalScore.ToString();//get the value from gameLogic
        // Read after loadScene saved, so a new best already shows here.
        highScore.text = GameManager.GetHighScore().ToString();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}


}

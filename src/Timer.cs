using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public float timer;
	public Text timerText;
	public GameUIScripts gameUIScripts;

	// "Timer" is 1 for Time Attack; free play leaves the countdown disabled.
	void Awake () {
		enabled = PlayerPrefs.GetInt("Timer") == 1;
	}

	// Use this for initialization
	void Start () {
		// Round length in seconds; Update counts it down and loads Results once it reaches zero.
		timer = 180;//3 minute
	}
	
	// Update is called once per frame
	void Update () {
	    if(timer > 0){
			timer -= Time.deltaTime;
			// Whole seconds within the minute, e.g. timer 125.7 gives 125 % 60 = 5 and minutes 2,
			// shown as "2:05".
			int seconds = (int)timer % 60;
			int minutes = (int)Mathf.Abs(timer / 60f);
			
			timerText.text = minutes + ":" + seconds.ToString("00");

		}else{
            //Time is over --> Load results

            gameUIScripts.loadScene("Results");
            
		}
	}
	
}

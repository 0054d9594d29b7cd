using UnityEngine;

public class GameManager : MonoBehaviour {

    public static string scoreCommonName = "HighScore";


	/// <summary>
	/// Writes only when strictly higher; equal or lower scores are ignored. A missing key reads as
	/// 0, so a first score of 0 stores nothing.
	/// </summary>
	public static void SaveScore (int newScore)
	{
        int highScore = PlayerPrefs.GetInt(scoreCommonName, 0);
		
        if (highScore < newScore)
		{
            PlayerPrefs.SetInt(scoreCommonName, newScore);
		}
	}
	//if we don't find a score, the game isn't started yet..

	public static int GetHighScore ()
	{
        return PlayerPrefs.GetInt(scoreCommonName, 0);
	}
}

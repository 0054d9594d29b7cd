/*
 * Scores words by letter: Init fills a static table of per-letter points, and
 * CalculateTheScoreForWord adds up each character's value from GetValueByLetter. Init must run
 * before any lookup, since the table is null until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class LetterScore : MonoBehaviour {

    private static Dictionary<string, int> scoreTable;

  
    //add all letters on init
	public static void Init () {
        // A fresh dictionary on each call, so calling Init again replaces the table rather than
        // failing on duplicate Add keys.
        scoreTable = new Dictionary<string, int>();

        scoreTable.Add("A", 1);
        scoreTable.Add("B", 3);
        scoreTable.Add("C", 3);
        scoreTable.Add("D", 2);
        scoreTable.Add("E", 1);
        scoreTable.Add("F", 4);
        scoreTable.Add("G", 2);
        scoreTable.Add("H", 4);
        scoreTable.Add("I", 1);
        scoreTable.Add("J", 8);
        scoreTable.Add("K", 5);
        scoreTable.Add("L", 1);
        scoreTable.Add("M", 3);
        scoreTable.Add("N", 1);
        scoreTable.Add("O", 1);
        scoreTable.Add("P", 3);
        scoreTable.Add("Q", 8);
        scoreTable.Add("R", 1);
        scoreTable.Add("S", 1);
        scoreTable.Add("T", 1);
        scoreTable.Add("U", 1);
        scoreTable.Add("V", 5);
        scoreTable.Add("W", 4);
        scoreTable.Add("X", 8);
        scoreTable.Add("Y", 4);
        scoreTable.Add("Z", 10);
	
	}

    //search the table for the score
    public static int GetValueByLetter(string letter)
    {
        // Linear scan comparing lowercase forms, so "q" and "Q" both give 8.
        foreach (KeyValuePair<string, int> ls in scoreTable)
        {
            if (letter.ToLower() == ls.Key.ToLower())
            {
                return ls.Value; 
            }

        }

        // Digits, spaces, punctuation or multi-letter strings score 0.
        return 0; 
    }

    //now add all these values for a given string
    public static int CalculateTheScoreForWord(string word)
    {
        int result = 0;
        // Example: "Jazz" gives 8 + 1 + 10 + 10 = 29; an empty word gives 0.
        for (int i = 0; i < word.Length; i++)
        {
            string currentLetter = word[i].ToString();
            int currentVal = GetValueByLetter(currentLetter);
            print("score for letter  " + currentLetter + "  == " + currentVal);
            result += currentVal;
        }

        return result;
    }
}

/*
 * Drives the console host through Program.Start and Program.Command and checks the screen text it
 * returns, and also the standard output that the ad stub prints to. Before each test body runs,
 * the constructor deletes the preferences file and redirects Console to a fresh writer, so every
 * test starts with no stored values and its own output. Play restarts the host, feeds it commands
 * and returns the last screen. Shown picks one object's line out of that screen. The word tests
 * read the same Resources/wordlist.txt that sits beside the program, and take their expected words
 * from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets its own writer, and it holds
    /// only what that test printed.
    /// </summary>
    StringWriter output = new StringWriter();
    string[] list = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "wordlist.txt"));

    public GameTests()
    {
        // The PlayerPrefs stub reads this file on every call, so deleting it clears every stored
        // value, the high score and the Timer mode included.
        File.Delete("playerprefs.txt");
        Console.SetOut(output);
    }

    // What the screen shows for the named object, or null.
    static string Shown(string screen, string name)
    {
        // Screen lines have the form "name: shown". The result is null when the object is inactive
        // or shows nothing, and the tests use that to check a hidden error panel or timer.
        return screen.Split('\n').Where(l => l.StartsWith(name + ": ")).Select(l => l.Substring(name.Length + 2)).FirstOrDefault();
    }

    static string Play(params string[] commands)
    {
        // Every call starts the host over, so one test can chain several sessions.
        string screen = Program.Start();
        foreach (string command in commands) screen = Program.Command(command);
        return screen;
    }

    [Fact]
    public void LettersScoreTheirScrabbleValueInAnyCase()
    {
        LetterScore.Init();
        Assert.Equal(10, LetterScore.GetValueByLetter("z"));
        Assert.Equal(8, LetterScore.GetValueByLetter("Q"));
        Assert.Equal(0, LetterScore.GetValueByLetter("7"));
        // Worked value: C 3 + a 1 + t 1 + space 0 + y 4 = 9. Case is ignored and characters other
        // than letters count 0.
        Assert.Equal(3 + 1 + 1 + 0 + 4, LetterScore.CalculateTheScoreForWord("Cat y"));
    }

    [Fact]
    public void SaveScoreKeepsOnlyAStrictlyHigherBest()
    {
        Assert.Equal(0, GameManager.GetHighScore());
        // A score of 0 is not above an empty best of 0, so nothing is stored.
        GameManager.SaveScore(0);
        Assert.False(PlayerPrefs.HasKey("HighScore"));
        GameManager.SaveScore(12);
        GameManager.SaveScore(7);
        Assert.Equal(12, GameManager.GetHighScore());
    }

    [Fact]
    public void StartUpReachesStartWithMusicOnAndTheBanner()
    {
        string screen = Play();
        Assert.StartsWith("== Start ==", screen);
        Assert.Equal("on", Shown(screen, "music"));
        // The banner's position comes from the line that the ad stub prints.
        Assert.Contains("banner shown at Top", output.ToString());
    }

    [Fact]
    public void TimeAttackAndFreePlaySetTheModeAndTheSlider()
    {
        string screen = Play("click btn_TimeAttack");
        Assert.Equal(1, PlayerPrefs.GetInt("Timer"));
        // After TimeAttack, the FreePlay button shows a colour other than white.
        Assert.StartsWith("button RGBA(", Shown(screen, "btn_FreePlay"));
        Assert.Equal("button", Shown(screen, "btn_Start"));
        Assert.Equal("slider", Shown(screen, "slider"));
        screen = Program.Command("click btn_FreePlay");
        Assert.Equal(0, PlayerPrefs.GetInt("Timer"));
        Assert.Equal("slider locked", Shown(screen, "slider"));
    }

    [Fact]
    public void OptionsShowsTheBestTogglesSoundAndDeletesScores()
    {
        GameManager.SaveScore(42);
        Assert.Equal("42", Shown(Play("click btn_Options"), "highScore"));
        string screen = Program.Command("click btn_Sound");
        Assert.Equal("button, sprite sound_off", Shown(screen, "btn_Sound"));
        Assert.Equal("muted", Shown(screen, "music"));
        screen = Program.Command("click btn_Sound");
        Assert.Equal("button, sprite sound_on", Shown(screen, "btn_Sound"));
        Assert.Equal("on", Shown(screen, "music"));
        // Deleting the scores updates the label to 0 on the same screen.
        Assert.Equal("0", Shown(Program.Command("click btn_DeleteScores"), "highScore"));
        Assert.Equal(0, GameManager.GetHighScore());
    }

    [Fact]
    public void BackKeyLeadsToStartAndQuitsFromThere()
    {
        // Back goes from Game to Results and from Results to Start. On Start it quits. Options and
        // About both return to Start.
        Assert.StartsWith("== Results", Play("click btn_Start", "back"));
        Assert.StartsWith("== Start", Program.Command("back"));
        Assert.StartsWith("== Start", Play("click btn_Options", "back"));
        Assert.StartsWith("== Start", Play("click btn_About", "back"));
        Assert.False(Application.quitCalled);
        Program.Command("back");
        Assert.True(Application.quitCalled);
    }

    [Fact]
    public void InterstitialIsShownOnResultsOnly()
    {
        Play("click btn_Options", "back", "click btn_About", "back", "click btn_Start");
        Assert.DoesNotContain("interstitial shown", output.ToString());
        Program.Command("back");
        Assert.Contains("interstitial shown", output.ToString());
        Play("click btn_Start", "back");
        // Three pieces mean exactly two showings, one for each Results visit across the two
        // sessions.
        Assert.Equal(3, output.ToString().Split("interstitial shown").Length);
    }

    [Fact]
    public void AcceptedWordScoresSwapsThePanelsAndTheComputerAnswers()
    {
        string before = Play("click btn_Start");
        Program.Command("type jazz");
        // 20 frames of 0.1 s give the panels time to reach their swapped places.
        string screen = Program.Command("wait 2");
        // jazz scores 8 + 1 + 10 + 10 = 29.
        Assert.Equal("29", Shown(screen, "score_txt"));
        Assert.Equal(Shown(before, "compInput"), Shown(screen, "userInput"));
        Assert.Equal(Shown(before, "userInput"), Shown(screen, "compInput"));
        string answer = Shown(screen, "AIPlaceholder");
        Assert.Contains(answer, list);
        Assert.StartsWith("z", answer);
        Assert.NotEqual("jazz", answer);
        Assert.Equal("Use this first: " + answer.Last(), Shown(screen, "lastLetter"));

        // Each word leaves the computer the letter with the fewest unused words, until it has none
        // left; a game where the player runs out first is started again.
        for (int game = 0; game < 5; game++)
        {
            List<string> played = new List<string>();
            string letter = "";
            screen = Play("click btn_Start");
            string[] mine;
            while ((mine = list.Where(w => w.StartsWith(letter) && !played.Contains(w)).ToArray()).Length > 0)
            {
                // Picks the word whose last letter starts the fewest unused list words other than
                // itself, to run the computer out of answers.
                string word = mine.OrderBy(w => list.Count(v => v[0] == w.Last() && v != w && !played.Contains(v))).First();
                played.Add(word);
                screen = Program.Command("type " + word);
                answer = Shown(screen, "AIPlaceholder");
                // With no answer the placeholder stays hidden, so Shown gives null.
                if (answer == null)
                {
                    Assert.Equal("Use this first: " + word.Last(), Shown(screen, "lastLetter"));
                    Assert.Equal("userInput", Shown(screen, "selected"));
                    return;
                }
                played.Add(answer);
                letter = answer.Last().ToString();
            }
        }
        // Reached only when the player ran out first in all five games.
        Assert.Fail("the computer always had a word");
    }

    [Fact]
    public void RefusedWordsShowTheirMessageAndAddNothing()
    {
        // An empty line after type counts as a word that does not exist.
        Assert.Equal("This word does not exist!", Shown(Play("click btn_Start", "type "), "error_panel"));
        Assert.Equal("This word does not exist!", Shown(Program.Command("type jazzy"), "error_panel"));
        // A tap hides the error panel and selects the player's input again.
        string screen = Program.Command("tap");
        Assert.Null(Shown(screen, "error_panel"));
        Assert.Equal("userInput", Shown(screen, "selected"));

        // Plays on until the letter asked for starts a word used already, which is then offered in capitals.
        screen = Program.Command("type jazz");
        List<string> played = new List<string> { "jazz", Shown(screen, "AIPlaceholder") };
        char letter = Shown(screen, "lastLetter").Last();
        // Any list word whose first letter is not the one asked for.
        Assert.Equal("Please start a word with your opponent's word's last letter!", Shown(Program.Command("type " + list.First(w => w[0] != letter)), "error_panel"));
        // At most 40 exchanges; the loop stops once the asked letter starts a word already played.
        for (int i = 0; i < 40 && !played.Any(w => w[0] == letter); i++)
        {
            played.Add(list.First(w => w[0] == letter && !played.Contains(w)));
            screen = Program.Command("type " + played.Last());
            played.Add(Shown(screen, "AIPlaceholder"));
            letter = Shown(screen, "lastLetter").Last();
        }
        string score = Shown(screen, "score_txt");
        // Capital letters still match the used word.
        screen = Program.Command("type " + played.First(w => w[0] == letter).ToUpper());
        Assert.Equal("This word has already been used!", Shown(screen, "error_panel"));
        Assert.Equal(score, Shown(screen, "score_txt"));
    }

    [Fact]
    public void TimeAttackCountsDownAndEndsOnResultsKeepingTheBest()
    {
        // Counts down in frames: after 1 + 1 + 100 frames (10.2 s) the timer reads 2:49, and wait
        // 171 adds 1710 frames (181.2 s in all), which ends the round.
        Assert.Equal("2:59", Shown(Play("click btn_TimeAttack", "click btn_Start"), "timer"));
        string score = Shown(Program.Command("type jazz"), "score_txt");
        Assert.Equal("2:49", Shown(Program.Command("wait 10"), "timer"));
        string screen = Program.Command("wait 171");
        Assert.StartsWith("== Results", screen);
        // The constructor emptied the preferences, so this round's score is the best and Results
        // shows it.
        Assert.Equal(score, Shown(screen, "highScore"));
    }

    [Fact]
    public void FreePlayHasNoCountdown()
    {
        // 2000 frames pass with no move to Results.
        string screen = Play("click btn_FreePlay", "click btn_Start", "wait 200");
        Assert.StartsWith("== Game", screen);
        Assert.Null(Shown(screen, "timer"));
    }

    [Fact]
    public void BackFromARoundThatBeatsTheBestShowsItOnResults()
    {
        // A stored best of 1 is beaten by jazz's 29.
        GameManager.SaveScore(1);
        string screen = Play("click btn_Start", "type jazz", "back");
        Assert.StartsWith("== Results", screen);
        Assert.Equal("29", Shown(screen, "highScore"));
    }
}

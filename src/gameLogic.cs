/*
 * Runs a word-chain game against the computer: each word must begin with the last letter of the
 * previous one, come from the wordlist text resource and not have been played before. Start loads
 * the list, resets the score and finds the Text children by name. wordProcess is the public entry
 * for a player's turn: it validates the word, scores it, then calls AIWord so the computer answers
 * with a random unused word from the list. Both turns share currentLetter, set by
 * updateLastletter, and the used list, which every check reads. SwitchPlaces animates the two
 * input panels trading positions after each accepted player word.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class gameLogic : MonoBehaviour {

    public RectTransform component, error_panel, score_txt;

    public GameObject userInput, compInput;
    /// <summary>
    /// Static, so it is shared by all instances; Start resets it to zero each time a game begins.
    /// </summary>
    public static int totalScore = 0;
    private Vector3 upperPos;
    private Vector3 bottomPos;
    private Vector3 userOrigPos;
    private Vector3 compOrigPos;
    private bool isUserUp;
    private bool isOppUp;
    private string[] words;
    private List<string> used;
    /// <summary>
    /// Lowercase last letter of the last accepted word. It stays empty until the first word, so the
    /// first word may start with any letter.
    /// </summary>
    private string currentLetter;
    private Text myInput;
    private Text lastLetter;
    private Text AIword;

    void Start() {
        isUserUp = true;
        isOppUp = false;
        userOrigPos = userInput.transform.localPosition;
        compOrigPos = compInput.transform.localPosition;
        upperPos = userOrigPos;
        bottomPos = compOrigPos;
        totalScore = 0;
        LetterScore.Init();
        print("The score for letter a is: " + LetterScore.GetValueByLetter("A"));
        error_panel.gameObject.SetActive(false);
        TextAsset wordFile = (TextAsset)Resources.Load("wordlist", typeof(TextAsset));

        // Each line of the resource becomes one dictionary entry, searched linearly by wordExists
        // and AIWord.
        words = wordFile.text.Split('\n');
        used = new List<string>();
        currentLetter = string.Empty;
        // Fields are matched by the Text object's name; if two children share a name, the later
        // one in the search order wins.
        foreach (Text t in component.GetComponentsInChildren<Text>()) {
            
            if (t.name == "myInput") {
                myInput = t;
            }
            if (t.name == "lastLetter") {
                lastLetter = t;
            }

            if (t.name == "AIPlaceholder") {
                print("AI field found");
                AIword = t;
            }
        }

        
        
    }

    /// <summary>
    /// argsUser sends a panel to the upper position after a 0.4 s delay, and argsComp sends one to
    /// the lower position at once. Whichever panel is up goes down, so each call swaps the panels
    /// and flips isUserUp.
    /// </summary>
    void SwitchPlaces() {
        
        Hashtable argsUser = new Hashtable();
        Hashtable argsComp = new Hashtable();
        argsUser.Add("islocal", true);
        argsComp.Add("islocal", true);
        argsUser.Add("position", upperPos);
        argsComp.Add("position", bottomPos);
        argsUser.Add("time", 1);
        argsComp.Add("time", 1);
        argsUser.Add("delay", 0.4f);

        if (isUserUp) {
            iTween.MoveTo(userInput.gameObject, argsComp);
            iTween.MoveTo(compInput.gameObject, argsUser);
            isUserUp = false;
        }
        else if (!isUserUp) {
            iTween.MoveTo(compInput.gameObject, argsComp);
            iTween.MoveTo(userInput.gameObject, argsUser);
            isUserUp = true;
        }

    }

    void Update () {
        
    }


    public void wordProcess() {

        EventSystem.current.SetSelectedGameObject(myInput.rectTransform.parent.gameObject);
        error_panel.gameObject.SetActive(false);
        string word = myInput.text.Trim();
        // Checks run in a fixed order, and the first failure shows its message and returns before
        // any state changes. For example, after "cat" the letter is "t", so "Dog" fails here while
        // "tiger" goes on.
        if (currentLetter != string.Empty && !word.ToLowerInvariant().StartsWith(currentLetter.ToLowerInvariant())) {
            error_panel.gameObject.SetActive(true);
            error_panel.GetComponentInChildren<Text>().text = "Please start a word with your opponent's word's last letter!";
            print("start wrong");
            return;
        }

        if (wordUsed(word)) {
            error_panel.gameObject.SetActive(true);
            error_panel.GetComponentInChildren<Text>().text = "This word has already been used!";
            print("already used "+ word);
            return;
        }

        if (!wordExists(word)) {
            error_panel.gameObject.SetActive(true);
            error_panel.GetComponentInChildren<Text>().text = "This word does not exist!";
            print("word doesn't exist " + word);
            return;
        }

        SwitchPlaces();
        // The trimmed input is stored, and wordUsed compares case-insensitively, so "Cat" later
        // blocks "cat ".
        used.Add(word);
        print("*********found************** " + word);
        updateLastletter(word);
        print("Your score for " + word + " is: " + LetterScore.CalculateTheScoreForWord(word));
        totalScore += LetterScore.CalculateTheScoreForWord(word);
        score_txt.GetComponentInChildren<Text>().text = totalScore.ToString();
        AIWord(AIword);       
    }

    private bool wordUsed(string word) {
        return used.Exists(el => el.Equals(word.Trim(), StringComparison.InvariantCultureIgnoreCase));
    }

    private void updateLastletter(string word) {
        // Takes the final character, so "Tiger" gives "r". An empty word never reaches here from
        // wordProcess, because wordExists rejects it first.
        this.currentLetter = word.Substring(word.Length - 1).ToLowerInvariant();
        lastLetter.text = "Use this first: " + currentLetter;
    }

    public void AIWord(Text AIWord) {

        print("current letter: " + currentLetter);
        bool found = false;
        while (!found) {

            // Candidates are matched case-sensitively on the raw line, while the used list ignores
            // case and surrounding whitespace. If no candidate is left, the computer has no answer:
            // its field is cleared and the focus goes back to the player.
            string[] searched = Array.FindAll(words, element => element.StartsWith(currentLetter.Trim()) && !used.Exists(el => el.Equals(element.Trim(), StringComparison.InvariantCultureIgnoreCase)));
            if (searched.Length == 0) {
                AIWord.text = string.Empty;
                EventSystem.current.SetSelectedGameObject(userInput);
                return;
            }
            // Random.Range with ints excludes the upper bound, so with 3 candidates the index is
            // 0, 1 or 2.
            string currWord = searched[UnityEngine.Random.Range(0, searched.Length)];
            print(currWord);

            // searched already drops words that the used list holds under this same trimmed,
            // case-insensitive test. This check therefore passes on the first pick, and the loop
            // ends.
            if (!wordUsed(currWord)) {
                found = true;
                AIWord.enabled = true;
                AIWord.text = currWord;
                updateLastletter(currWord);
                used.Add(currWord);
                EventSystem.current.SetSelectedGameObject(userInput);
            }
        }

    }

    public bool wordExists(string myWord) {
        // Linear, case-insensitive search for the trimmed input; the list's lines are compared as
        // stored.
        string result = Array.Find(words, element => element.Equals(myWord.Trim(), StringComparison.InvariantCultureIgnoreCase));

        print("Search result: " + result);

        // Array.Find returns null when nothing matches. An empty matched line, as blank input
        // would find, is also treated as not found.
        return result != null && result != string.Empty;

    }


}

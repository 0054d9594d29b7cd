// Console host: does the engine's part for the scripts in src/, building each scene, running the frame loop and reading commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Simulated seconds per frame. wait turns its seconds into frames of this length, so wait 2
    /// runs 20 frames; any other command that acts runs one.
    /// </summary>
    const float step = 0.1f;
    /// <summary>
    /// The script and text field of the latest Game build. type writes to field and calls
    /// wordProcess, and Frames prints logic's two panels by position. Both stay set after another
    /// scene loads, when their objects are no longer listed.
    /// </summary>
    static gameLogic logic;
    static Text field;

    public static void Main()
    {
        // Start leaves the host on its first settled screen, which is printed before any command
        // is read.
        Console.WriteLine(Start());
        string line;
        // Ends when standard input closes or a script has called Application.Quit.
        while (!Application.quitCalled && (line = Console.ReadLine()) != null)
            Console.WriteLine(Command(line));
    }

    // Registers the scenes, loads Splash and runs until Start is shown.
    public static string Start()
    {
        // Clearing every object, kept ones included, and the quit flag lets Start run again in one
        // process, as each Play in the tests does.
        Application.objects.Clear();
        Application.quitCalled = false;
        Application.scenes["Splash"] = Splash;
        Application.scenes["Start"] = StartMenu;
        Application.scenes["Options"] = Options;
        Application.scenes["About"] = () => Label("title", "About", null);
        Application.scenes["Game"] = Game;
        Application.scenes["Results"] = Results;
        // LoadLevel only queues Splash. The single frame asked for below builds it, and Frames
        // then runs further single frames while each one changes the scene, which is how loads
        // asked for by Splash's scripts are followed.
        Application.LoadLevel("Splash");
        return Frames(1, KeyCode.None, false);
    }

    public static string Command(string line)
    {
        // Only the first space splits, so type keeps every later space in its text. An empty line
        // gives an empty command word, which falls to the unknown reply.
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        float seconds = step;
        try
        {
            switch (words[0])
            {
                case "click":
                    // Only buttons on objects active in their hierarchy count, and the first in
                    // creation order wins when names repeat.
                    Button button = Application.objects.Where(o => o.name == arg && o.activeInHierarchy).SelectMany(o => o.components).OfType<Button>().FirstOrDefault();
                    if (button == null) return "no button " + arg + " here";
                    // The handler runs at once, outside any frame; whatever it changes or loads
                    // shows after the frame that follows.
                    button.onClick();
                    break;
                case "type":
                    // field and logic come from the latest Game build, so typing is refused in
                    // every other scene.
                    if (Application.loadedLevelName != "Game") return "no input field here";
                    field.text = arg;
                    logic.wordProcess();
                    break;
                case "tap":
                    // tap and back hand their input to one frame only and skip the default frame,
                    // so the scripts see the click or Escape exactly once.
                    return Frames(1, KeyCode.None, true);
                case "back":
                    return Frames(1, KeyCode.Escape, false);
                // Matches only when the number parses in invariant culture, with a dot as decimal
                // point; wait with no number or a bad one goes to default.
                case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                    break;
                default:
                    return "unknown command: " + line;
            }
        }
        catch (Exception e)
        {
            // A script's exception from click or type goes to standard error, and the frames below
            // still run, so a screen is printed all the same.
            Console.Error.WriteLine(e);
        }
        // Rounds to whole frames with a floor of one: wait 2 runs 20 frames, wait 0.04 rounds to 0
        // and still runs 1, and a negative wait runs 1.
        return Frames(Math.Max(1, (int)Math.Round(seconds / step)), KeyCode.None, false);
    }

    // A scene loaded meanwhile gets its first frame too, as it would be drawn.
    static string Frames(int count, KeyCode key, bool tap)
    {
        // Runs count frames, giving the key and the tap to the first frame only, then renders the
        // screen. The scene is noted first to tell whether those frames loaded another.
        string scene = Application.loadedLevelName;
        // Stops early once a script asks to quit, so no frame runs after Quit.
        for (int i = 0; i < count && !Application.quitCalled; i++)
            Application.Frame(step, i == 0 ? key : KeyCode.None, i == 0 && tap);
        // Another frame runs while frames keep changing the scene, so a new scene's Start and
        // first Update happen before it is shown, and chained loads are followed to the last
        // scene.
        if (scene != Application.loadedLevelName) return Frames(1, KeyCode.None, false);
        string screen = "== " + Application.loadedLevelName + " ==\n";
        // Objects print in creation order; an object whose components all show nothing gets no
        // line.
        foreach (GameObject o in Application.objects.Where(o => o.activeInHierarchy))
        {
            string shown = string.Join(", ", o.components.Select(Shows).Where(s => s != null));
            // The two input panels print their position instead, so a swap shows as exchanged
            // coordinates. While logic belongs to an earlier Game, these objects are gone and
            // nothing matches.
            if (logic != null && (o == logic.userInput || o == logic.compInput)) shown = "at " + o.transform.localPosition;
            if (shown != "") screen += o.name + ": " + shown + "\n";
        }
        // Load clears the selection, so this line appears only after a script in the current scene
        // selects something.
        GameObject selected = EventSystem.current.currentSelectedGameObject;
        if (selected != null) screen += "selected: " + selected.name + "\n";
        return Application.quitCalled ? screen + "(quit)\n" : screen;
    }

    /// <summary>
    /// Maps each component kind to its text, or to null. A Button's Image is a separate component
    /// and adds its own sprite, as in "button, sprite sound_off".
    /// </summary>
    static string Shows(Component c)
    {
        switch (c)
        {
            // A disabled Text prints nothing, which keeps the computer's placeholder off the
            // screen until a script enables it.
            case Text t when t.enabled: return t.text;
            // The image colour is added only when it differs from white, as in "button RGBA(...)".
            case Button b: return (b.interactable ? "button" : "button locked") + (b.image.color.Equals(Color.white) ? "" : " " + b.image.color);
            case Slider s: return s.interactable ? "slider" : "slider locked";
            case Image i when i.sprite != null: return "sprite " + i.sprite.name;
            case AudioSource a: return a.mute ? "muted" : "on";
        }
        return null;
    }

    static Text Label(string name, string text, GameObject parent)
    {
        Text label = new GameObject(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each button gets its own Image as button.image, which Shows reads for the colour. The
    /// handler receives the button itself, which is assigned before any click can run.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action<Button> click)
    {
        GameObject o = new GameObject(name, parent);
        Button button = o.AddComponent<Button>();
        button.image = o.AddComponent<Image>();
        button.onClick = () => click(button);
        return button;
    }

    /// <summary>
    /// These objects outlive the next load only if their scripts mark them kept, since Load removes
    /// every other object.
    /// </summary>
    static void Splash()
    {
        GameObject music = new GameObject("music");
        // SoundManager's audioSource is this AudioSource, whose mute flag Frames prints as muted
        // or on.
        music.AddComponent<SoundManager>().audioSource = music.AddComponent<AudioSource>();
        music.AddComponent<MusicController>();
        new GameObject("ads").AddComponent<AdsSetup>();
        new GameObject("back").AddComponent<AndroidBackButton>();
    }

    static void StartMenu()
    {
        GameObject menu = new GameObject("menu");
        GameUIScripts ui = menu.AddComponent<GameUIScripts>();
        Button[] buttons = {
            Btn("btn_FreePlay", menu, b => { ui.GameMode("FreePlay"); ui.dimOtherButtons(b); }),
            Btn("btn_TimeAttack", menu, b => { ui.GameMode("TimeAttack"); ui.dimOtherButtons(b); }),
            Btn("btn_Start", menu, b => ui.loadScene("Game")),
            Btn("btn_Options", menu, b => ui.loadScene("Options")),
            Btn("btn_About", menu, b => ui.loadScene("About")) };
        // MainMenuControler receives the five button objects in the order listed.
        menu.AddComponent<MainMenuControler>().options = buttons.Select(b => b.gameObject).ToArray();
        // The slider starts locked.
        new GameObject("slider", menu).AddComponent<Slider>().interactable = false;
    }

    static void Options()
    {
        GameObject screen = new GameObject("options");
        OptionsScreen options = screen.AddComponent<OptionsScreen>();
        GameUIScripts ui = screen.AddComponent<GameUIScripts>();
        ui.optionsScreen = options;
        // The sprite names are what the screen prints after "sprite".
        options.soundSprits = new[] { new Sprite { name = "sound_off" }, new Sprite { name = "sound_on" } };
        options.highScore = Label("highScore", "", screen);
        // The Sound button's Image is the options screen's soundImage, so sprite changes show on
        // that button's line.
        options.soundImage = Btn("btn_Sound", screen, b => options.SoundButtonClicked()).image;
        Btn("btn_DeleteScores", screen, b => ui.DeleteScores());
    }

    static void Game()
    {
        GameObject round = new GameObject("round");
        logic = round.AddComponent<gameLogic>();
        GameUIScripts ui = round.AddComponent<GameUIScripts>();
        // Both panels sit under one parent, 200 units apart: the player's at y 100, the computer's
        // at y -100.
        GameObject panel = new GameObject("component");
        // The cast holds because every object built here has a RectTransform.
        logic.component = (RectTransform)panel.transform;
        logic.userInput = new GameObject("userInput", panel);
        logic.userInput.transform.localPosition = new Vector3(0, 100, 0);
        // Typed text lands in the Text under userInput's inputField child.
        field = Label("myInput", "", new GameObject("inputField", logic.userInput));
        Label("lastLetter", "", logic.userInput);
        logic.compInput = new GameObject("compInput", panel);
        logic.compInput.transform.localPosition = new Vector3(0, -100, 0);
        Label("AIPlaceholder", "", logic.compInput).enabled = false;
        // error_panel, score_txt and timer are top-level objects, so whether they are active does
        // not depend on the input panels.
        logic.error_panel = Label("error_panel", "", null).rectTransform;
        logic.score_txt = Label("score_txt", "0", null).rectTransform;
        HidePanel hide = round.AddComponent<HidePanel>();
        hide.panel = logic.error_panel;
        hide.userInput = logic.userInput;
        Timer timer = round.AddComponent<Timer>();
        timer.timerText = Label("timer", "", null);
        timer.gameUIScripts = ui;
    }

    static void Results()
    {
        ResultsScreen results = new GameObject("results").AddComponent<ResultsScreen>();
        results.score = Label("score", "", null);
        results.highScore = Label("highScore", "", null);
    }
}

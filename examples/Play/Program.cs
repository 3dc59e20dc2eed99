// The start does the editor's part and takes the player's input: typed commands, one a line, each run
// between frames. `dotnet run --project examples/Play [Fixed|Floating|Dynamic]` picks the on-screen stick.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// The first argument names the stick type, case-insensitively; a name that is not in
    /// JoystickType makes Enum.Parse throw. With no arguments the stick is Fixed, and the game
    /// always starts at scene 0.
    /// </summary>
    public static void Main(string[] args)
    {
        Game.Start(args.Length > 0 ? Enum.Parse<JoystickType>(args[0], true) : JoystickType.Fixed, 0);
        string line;
        // Each line is echoed before it runs, so the output reads as a transcript. The loop ends
        // at the end of input or once Run returns false.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (!Commands.Run(line)) break;
        }
    }
}

public static class Commands
{
    const string Expected = "expected: wait SECONDS | click OBJECT METHOD | press|release|tap KEY | touch BUTTON down|up | stick X Y | stick off | show | quit";
    /// <summary>
    /// quit is set by Application.quitting; listening makes sure that handler is subscribed only
    /// once.
    /// </summary>
    static bool quit, listening;
    /// <summary>
    /// These keep a drag going across separate stick commands: which stick is held, where it was
    /// pressed, and where the pointer last was.
    /// </summary>
    static Joystick pressedStick;
    static Vector2 pressCentre, pointer;

    internal static void Reset()
    {
        if (!listening) Application.quitting += () => quit = true;
        listening = true;
        quit = false;
        pressedStick = null;
    }

    /// <summary>Runs one typed command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key = default;
        // keyOk and numbers are worked out up front so the case guards can share them.
        bool keyOk = words.Length == 2 && Enum.TryParse(words[1], out key);
        float x = 0, y = 0;
        // The invariant culture makes a dot the decimal mark, whatever the system locale.
        bool numbers = words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
        switch (words.FirstOrDefault())
        {
            // Any command whose guard fails falls to default and prints the usage.
            case "wait" when words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                StandIn.Run(seconds);
                break;
            case "click" when words.Length == 3:
                GameObject target = GameObject.Find(words[1]);
                if (target == null) Console.WriteLine("no active object " + words[1]);
                else target.SendMessage(words[2]);
                break;
            case "press" when keyOk:
                StandIn.Press(key);
                break;
            case "release" when keyOk:
                StandIn.Release(key);
                break;
            case "tap" when keyOk:
                StandIn.Press(key);
                StandIn.Release(key);
                break;
            // Only down and up are accepted; each sends an event with a fresh PointerEventData to
            // the button's GetTouch.
            case "touch" when words.Length == 3 && (words[2] == "down" || words[2] == "up"):
                GetTouch button = GameObject.Find(words[1])?.GetComponent<GetTouch>();
                if (button == null) Console.WriteLine("no active button " + words[1]);
                else if (words[2] == "down") button.OnPointerDown(new PointerEventData());
                else button.OnPointerUp(new PointerEventData());
                break;
            case "stick" when numbers || words.Length == 2 && words[1] == "off":
                Stick(words.Length == 3, new Vector2(x, y));
                break;
            case "show":
                Show();
                break;
            case "quit":
                // Returns at once, before the quit check.
                return false;
            default:
                Console.WriteLine(Expected);
                break;
        }
        // Application.Quit during the command also ends the loop.
        return !quit;
    }

    /// <summary>A press at the stick's centre and a drag to the given stick radii from it, or the release.</summary>
    static void Stick(bool drag, Vector2 radii)
    {
        // The first Joystick found is used.
        Joystick stick = Object.FindObjectOfType<Joystick>();
        if (stick == null)
        {
            Console.WriteLine("no on-screen stick");
            return;
        }
        RectTransform background = Game.GetField<RectTransform>(stick, "background");
        if (!drag)
        {
            // A release goes only to the stick that was pressed, at the last pointer position.
            if (pressedStick == stick) stick.OnPointerUp(new PointerEventData { position = pointer });
            pressedStick = null;
            return;
        }
        // Only the first drag after a release presses. With the stick's own anchored position at
        // (0, 0) and Game's background, the centre is (200, 200), so "stick 1 0" puts the pointer
        // at (300, 200). Joystick then reads ((300, 200) - (200, 200)) / 100 = (1, 0).
        if (pressedStick != stick)
        {
            pressedStick = stick;
            pressCentre = stick.GetComponent<RectTransform>().anchoredPosition + background.anchoredPosition;
            stick.OnPointerDown(new PointerEventData { position = pressCentre });
        }
        // Each radius is half the background's size on that axis.
        pointer = pressCentre + radii * background.sizeDelta / 2;
        stick.OnDrag(new PointerEventData { position = pointer });
    }

    /// <summary>What is on screen: the scene, texts, sliders, bodies and the camera.</summary>
    static void Show()
    {
        // Lists every Text, Slider and Rigidbody2D found, then the main camera's position if there
        // is one.
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        foreach (Text text in Object.FindObjectsOfType<Text>()) Console.WriteLine("text " + text.name + ": " + text.text.Replace("\n", " | "));
        foreach (Slider slider in Object.FindObjectsOfType<Slider>()) Console.WriteLine(FormattableString.Invariant($"slider {slider.name}: {slider.value}/{slider.maxValue}"));
        foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>()) Console.WriteLine("body " + body.name + ": " + (Vector2)body.transform.position);
        if (Camera.main != null) Console.WriteLine("camera: " + (Vector2)Camera.main.transform.position);
    }
}

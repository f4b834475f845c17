// The example host: it starts the game in src/ on the stand-in engine in stubs/, reads one command a line
// from standard input, runs frames and prints the screen.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Seconds of game time given to each frame as Time.deltaTime; wait turns seconds into a count
    /// of frames with it.
    /// </summary>
    const float Step = 0.05f;

    public static void Main(string[] args)
    {
        Scenes.Register();
        // An optional first argument is the scene index from Scenes.Register, 0 by default; a
        // non-number makes int.Parse throw.
        SceneManager.LoadScene(args.Length > 0 ? int.Parse(args[0]) : 0);
        Frame();
        PrintScreen();
        string line;
        // Ends at the end of input, or once Application.Quit has been called.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces add no words; an empty line gives no words, so command is empty and
            // the usage text is printed.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            string command = words.Length > 0 ? words[0] : "";
            if (command == "press" && words.Length == 2)
            {
                Press(words[1]);
                Frame();
            }
            else if (command == "move" && words.Length == 3)
            {
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                Frame();
            }
            else if (command == "click" && words.Length == 1)
            {
                Input.leftButtonDown = true;
                Frame();
            }
            else if (command == "wait" && words.Length == 2)
            {
                // Seconds become frames, rounded and at least one: wait 1 gives 1 / 0.05 = 20
                // frames, and wait 0.01 rounds to 0 but still runs one.
                for (int i = Math.Max(1, (int)Math.Round(Number(words[1]) / Step)); i > 0; i--)
                {
                    Frame();
                }
            }
            else
            {
                Console.WriteLine("commands: press NAME | move X Y | click | wait SECONDS");
                // Skips PrintScreen, since no frame ran.
                continue;
            }
            PrintScreen();
        }
    }

    // A frame that builds a scene is followed by the one that starts it.
    static void Frame()
    {
        Host.RunFrame(Step);
        if (Scenes.built)
        {
            Scenes.built = false;
            Host.RunFrame(Step);
        }
    }

    // A button that is not shown or not interactable does nothing.
    public static void Press(string name)
    {
        // A copy is walked so that a listener that changes Scenes.buttons cannot break the loop;
        // every button with that name is pressed, not just the first.
        foreach (Button button in Scenes.buttons.ToArray())
        {
            if (button.gameObject.name == name && button.gameObject.activeInHierarchy && button.interactable)
            {
                button.onClick.Invoke();
            }
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void PrintScreen()
    {
        string shown = "";
        foreach (Button button in Scenes.buttons)
        {
            if (button.gameObject.activeInHierarchy)
            {
                // Only ability buttons have an Image child, their cooldown; for every other button
                // this is null.
                Image cooldown = button.GetComponentInChildren<Image>();
                shown += " " + button.gameObject.name + (button.interactable ? "" : "(disabled)")
                    + (cooldown != null && cooldown.enabled ? "(cooling " + cooldown.fillAmount.ToString("0.00") + ")" : "");
            }
        }
        Console.WriteLine("buttons:" + shown);
        if (Scenes.screen != null)
        {
            Scenes.screen();
        }
        Console.WriteLine();
    }
}

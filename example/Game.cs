/*
 * Drives the game's scenes from text commands. Main prints the first screen from Start, then
 * passes each input line to Run until Host.quit is set or input ends. Run turns a command into one
 * of several actions: a tap on a bound button, an Escape press, a run of frames, or trigger and
 * collision messages between the active Player car and the tagged collider nearest it along x.
 * After each handled command, one more frame runs and Show prints the canvas tree. The scene
 * builders fill clicks, canvas, cars and controls, while inside lists the triggers the car is in
 * so each frame can send OnTriggerStay.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game's scripts: starts at the splash scene, turns each typed command into
/// taps, keys, time and physics events, and prints the screen as a player sees it.
/// </summary>
public static partial class Game
{
    /// <summary>
    /// Indexed by RCC_MobileButtons.controller, so that value must stay 0 to 2 for Show to print.
    /// </summary>
    static readonly string[] Controllers = { "arrows", "tilt", "steering wheel" };
    /// <summary>
    /// Each tappable button mapped to the handler its scene bound; Begin clears it on every scene
    /// build.
    /// </summary>
    static readonly Dictionary<Button, Action> clicks = new Dictionary<Button, Action>();
    /// <summary>
    /// Filled by 'enter', emptied by 'leave'; Frame also drops any whose object has gone inactive,
    /// without sending OnTriggerExit.
    /// </summary>
    static readonly List<Collider> inside = new List<Collider>();
    static GameObject canvas;
    static GameObject[] cars;
    static RCC_MobileButtons controls;

    static void Main()
    {
        Console.Write(Start());
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Run(line));
        }
    }

    /// <summary>
    /// A fresh install: nothing saved, time running, the splash scene loaded.
    /// </summary>
    public static string Start()
    {
        // Wiping saved prefs and resetting time and quit makes each Start a repeatable first run.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Time.fixedDeltaTime = 0.02f;
        Host.quit = false;
        Host.scenes["Splash"] = Splash;
        Host.scenes["MainMenu"] = MainMenu;
        Host.scenes["Downtown 1"] = Downtown;
        Host.Load("Splash");
        // One frame lets the splash scene's behaviours run Start before the first screen is
        // printed.
        Frame();
        return Show();
    }

    /// <summary>
    /// Handles one command line and returns the screen after it.
    /// </summary>
    public static string Run(string line)
    {
        // Splits at the first space only, so a tag or name may itself hold spaces; an empty line
        // gives an empty command and falls to the default case.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                Tap(argument);
                break;
            case "back":
                Host.Press(KeyCode.Escape);
                break;
            case "wait":
                // Runs round(seconds × 60) − 1 frames here and one more after the switch, so 'wait
                // 2' gives 119 + 1 = 120 frames of 1/60 s, and 'wait 0' still runs the closing
                // frame.
                for (int i = 1; i < Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) * 60); i++)
                {
                    Frame();
                }
                break;
            case "enter":
                // The trigger joins inside after OnTriggerEnter, so the frame that closes this
                // command already sends it OnTriggerStay.
                Collider trigger = Nearest(argument);
                if (trigger != null)
                {
                    Touch("OnTriggerEnter", trigger);
                    inside.Add(trigger);
                }
                break;
            case "leave":
                // Only a trigger already in inside can be left, the first one with that tag; it
                // gets no OnTriggerStay from this command's frame on.
                Collider left = inside.FirstOrDefault(c => c.gameObject.tag == argument);
                if (left != null)
                {
                    inside.Remove(left);
                    Touch("OnTriggerExit", left);
                }
                break;
            case "hit":
                Collider obstacle = Nearest(argument);
                if (obstacle != null)
                {
                    // Only the car gets this message, with a Collision built from the obstacle's
                    // object; the obstacle is told nothing.
                    GameObject.FindGameObjectWithTag("Player").SendMessage("OnCollisionEnter", new Collision(obstacle.gameObject));
                }
                break;
            default:
                // An unknown or empty command runs no frame and prints no screen.
                Debug.Log("Commands: tap NAME, back, wait SECONDS, enter TAG, leave TAG, hit TAG");
                return "";
        }
        Frame();
        return Show();
    }

    static void Tap(string name)
    {
        // Buttons on hidden panels or not interactable are skipped; among matches, the first in
        // the dictionary wins.
        Button button = clicks.Keys.FirstOrDefault(b => b.gameObject.name == name && b.gameObject.activeInHierarchy && b.interactable);
        if (button == null)
        {
            Debug.Log("No button " + name + " to tap");
            return;
        }
        try
        {
            // An exception from the handler is logged so one failing tap doesn't end the session.
            clicks[button]();
        }
        catch (Exception e)
        {
            Debug.Log(e.GetType().Name + " in " + name + ": " + e.Message);
        }
    }

    /// <summary>
    /// The physics step before each frame: the car gets OnTriggerStay for each trigger it is in. A
    /// scene that a frame loads is first seen after its own first frame.
    /// </summary>
    static void Frame()
    {
        inside.RemoveAll(c => !c.gameObject.activeInHierarchy);
        foreach (Collider trigger in inside.ToArray())
        {
            Touch("OnTriggerStay", trigger);
        }
        string scene = Host.scene;
        Host.Frame();
        // Host builds a requested scene at the end of its frame; this extra Frame runs the new
        // scene's Start and first Update before Show, and repeats if that frame loads yet another
        // scene.
        if (Host.scene != scene)
        {
            Frame();
        }
    }

    /// <summary>
    /// The car's front and the trigger each get the event with the other's collider.
    /// </summary>
    static void Touch(string message, Collider trigger)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        car.SendMessage(message, trigger);
        // The car's first child is taken as its front collider, which Downtown adds before any
        // other child of a car.
        trigger.gameObject.SendMessage(message, car.transform.GetChild(0).gameObject.GetComponent<Collider>());
    }

    static Collider Nearest(string tag)
    {
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        // Only colliders on objects active in the hierarchy count, and the one closest along x
        // wins, ties going to the earlier since OrderBy is stable: with the car at x 2000 and
        // coins at 2010 and 2050, the coin at 2010 is chosen. With no active Player car, nothing
        // is found.
        Collider found = car == null ? null : UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.gameObject.tag == tag)
            .OrderBy(c => Math.Abs(c.transform.position.x - car.transform.position.x)).FirstOrDefault();
        if (found == null)
        {
            Debug.Log("Nothing tagged " + tag + " here");
        }
        return found;
    }

    static string Show()
    {
        StringBuilder screen = new StringBuilder("== " + Host.scene + " ==\n");
        Print(canvas.transform, "", screen);
        if (cars != null)
        {
            // The first active car of the scene's array, or 'none' while all are hidden.
            GameObject car = cars.FirstOrDefault(c => c.activeInHierarchy);
            screen.Append("car: " + (car == null ? "none" : car.name) + "\n");
        }
        if (controls != null)
        {
            screen.Append("controller: " + Controllers[controls.controller] + "\n");
        }
        return screen.ToString();
    }

    static void Print(Transform parent, string indent, StringBuilder screen)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            GameObject child = parent.GetChild(i).gameObject;
            // An object set inactive hides its whole subtree from the printout.
            if (!child.activeSelf)
            {
                continue;
            }
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            Button button = child.GetComponent<Button>();
            screen.Append(indent + child.name + (text == null ? "" : ": " + text.text));
            if (image != null && image.sprite != null)
            {
                screen.Append(" [" + image.sprite.name + "]");
            }
            // Fill is printed only below 1, to two decimals, such as 'fill 0.35'.
            if (image != null && image.fillAmount < 1)
            {
                screen.Append(" fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
            }
            screen.Append(button != null && !button.interactable ? " (not interactable)\n" : "\n");
            Print(child.transform, indent + "  ", screen);
        }
    }
}

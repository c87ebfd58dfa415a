/*
 * Runs the game as a text console. It registers the built scenes, loads the menu and then reads
 * commands from standard input. Each command becomes held keys, a scroll, a UI action, a delivered
 * collision or a moved object, and most commands then advance the frame loop, after which a
 * snapshot is printed. Run parses one command and hands the frame stepping to Frames, which adds
 * one frame after a scene change. Show builds the snapshot from the shown canvases and from the
 * objects that have a body, camera, animator or non-white sprite. The quit flag is set by
 * Application.quitting and checked after each command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host: loads the main menu, then turns each typed command into keys, clicks and collisions,
/// runs the frames and prints what a player would see.
/// </summary>
public static class Play
{
    static readonly string[] flags = { "skipping", "jumping", "cowering", "cast", "Dead", "walking", "stabbing", "dying" };

    public static void Main()
    {
        bool quit = false;
        // The handler only sets a flag. The loop checks it after the command that raised it and
        // stops before printing another snapshot.
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene(menuHelper.menuSceneName);
        // LoadScene only marks the scene as pending. This first Frames call loads it at the end of
        // its frame, and because the path has changed it runs one more frame, so the menu's Start
        // has run before the first Show.
        Run("wait 1");
        Console.Write(Show());
        string line;
        // The loop ends at end of input. A blank line runs no frame, since Run returns on an empty
        // command, but a snapshot is still printed.
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            if (quit)
            {
                Console.WriteLine("quit");
                return;
            }
            Console.Write(Show());
        }
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces between words do not change the command.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null:
                    return;
                case "key":
                    // Keys are joined with '+'. For example, 'key LeftShift+D 10' holds both keys
                    // for ten frames. A name must match a KeyCode member exactly, or Enum.Parse
                    // throws an ArgumentException, which the catch reports.
                    Input.Hold(w[1].Split('+').Select(Enum.Parse<KeyCode>).ToArray());
                    Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
                    // All keys are released with no frame run, so the next command starts with
                    // nothing held, and a key held again then counts as down in its first frame.
                    Input.Hold();
                    return;
                case "wait":
                    Frames(int.Parse(w[1]));
                    return;
                case "scroll":
                    // The delta lasts one frame, because Input.EndFrame clears it after the frame
                    // that follows.
                    Input.mouseScrollDelta = new Vector2(0, Number(w[1]));
                    break;
                case "click":
                    // Searches the whole tree of each shown canvas for an active object of that
                    // name that has a Button. A name used on more than one canvas, such as
                    // Settings, resolves to the first such canvas in root order.
                    Button button = Canvases().SelectMany(c => Tree(c.gameObject)).Where(g => g.name == w[1] && g.activeInHierarchy)
                        .Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
                    if (button == null)
                    {
                        Console.WriteLine("no button " + w[1] + " on a shown canvas");
                        return;
                    }
                    // Invoking onClick runs the listeners directly, without going through the
                    // Button's own input handling.
                    button.onClick.Invoke();
                    break;
                case "toggle":
                    Toggle toggle = Find(w[1]).GetComponent<Toggle>();
                    toggle.isOn = !toggle.isOn;
                    break;
                case "slide":
                    Find(w[1]).GetComponent<Slider>().value = Number(w[2]);
                    break;
                case "touch":
                    GameObject a = Find(w[1]), b = Find(w[2]);
                    // A contact is delivered only when both objects have at least one enabled
                    // Collider2D. Each object then receives OnCollisionEnter2D naming the other, a
                    // before b, and both handlers run before the frame that follows.
                    if (a.GetComponents<Collider2D>().Any(c => c.enabled) && b.GetComponents<Collider2D>().Any(c => c.enabled))
                    {
                        a.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = b });
                        b.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = a });
                    }
                    else
                    {
                        Console.WriteLine("no collision: a collider is off");
                    }
                    break;
                case "enter":
                    // Only the first object gets OnTriggerEnter2D, with the second object's first
                    // Collider2D. If the second object has no collider, null is passed.
                    Find(w[1]).SendMessage("OnTriggerEnter2D", Find(w[2]).GetComponent<Collider2D>());
                    break;
                case "place":
                    GameObject moved = Find(w[1]);
                    // The object's z is kept. For example, 'place Hero 30 5' moves the hero to
                    // (30, 5, 0), and a camera moved this way stays at z -10.
                    moved.transform.position = new Vector3(Number(w[2]), Number(w[3]), moved.transform.position.z);
                    Rigidbody2D body = moved.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        // Zeroing the velocity keeps the body from carrying its old motion into
                        // the first frame at the new spot.
                        body.velocity = Vector2.zero;
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    return;
            }
            // Each command that breaks out of the switch runs exactly one frame, so its effect
            // shows in the next snapshot.
            Frames(1);
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            // Only input errors are caught: unknown key names, unparsable numbers, missing words
            // (w[1] past the end) and names Find cannot resolve. Any other exception ends the
            // program, since Main has no handler.
            Console.WriteLine("cannot do " + line + ": " + e.Message);
        }
    }

    /// <summary>
    /// The invariant culture means '0.5' parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Frames(int count)
    {
        // Engine.Frame loads a pending scene at the end of a frame, after that frame's Start and
        // Update passes. The new objects have therefore only had Awake, and the extra frame runs
        // their Start and their first Update.
        string path = SceneManager.GetActiveScene().path;
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
        }
        if (SceneManager.GetActiveScene().path != path)
        {
            // The new scene starts before it is shown.
            Engine.Frame();
        }
    }

    static GameObject Find(string name)
    {
        // GameObject.Find skips inactive objects, so an inactive name is reported as missing, and
        // the catch in Run prints the message.
        return GameObject.Find(name) ?? throw new ArgumentException("no object " + name);
    }

    static IEnumerable<GameObject> Tree(GameObject g)
    {
        // The walk is depth first, with a parent before its children in child order. It includes
        // inactive objects, so callers filter by activeInHierarchy.
        return new[] { g }.Concat(Enumerable.Range(0, g.transform.childCount).SelectMany(i => Tree(g.transform.GetChild(i).gameObject)));
    }

    static IEnumerable<Canvas> Canvases()
    {
        // Only root objects are checked, so activeSelf is enough. A canvas whose Canvas component
        // is disabled, like the tooltip canvas as built, is left out.
        return SceneManager.GetActiveScene().GetRootGameObjects().Select(g => g.GetComponent<Canvas>()).Where(c => c != null && c.enabled && c.gameObject.activeSelf);
    }

    static string Path(Transform t)
    {
        // For example, the hero's eyes print as Hero/Body/Head/Eyes.
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    static float Facing(Transform t)
    {
        // Multiplies the signs of localScale.x up the parent chain. For example, a flipped child
        // under a flipped parent gives -1 * -1 = 1. A scale of 0 counts as positive.
        return Mathf.Sign(t.localScale.x) * (t.parent == null ? 1 : Facing(t.parent));
    }

    static string Values(GameObject g)
    {
        Text text = g.GetComponent<Text>();
        Toggle toggle = g.GetComponent<Toggle>();
        Slider slider = g.GetComponent<Slider>();
        // Newlines become ' / ' so that each canvas stays on one line, and empty text is left out.
        return (text != null && text.text != "" ? " \"" + text.text.Replace("\n", " / ") + "\"" : "")
            + (toggle != null ? (toggle.isOn ? " on" : " off") : "")
            + (slider != null ? " " + slider.value.ToString(CultureInfo.InvariantCulture) : "");
    }

    /// <summary>The frame and scene, the shown canvases, then each moving, filmed or animated object.</summary>
    public static string Show()
    {
        StringBuilder s = new StringBuilder($"frame {Time.frameCount} {SceneManager.GetActiveScene().path}\n");
        foreach (Canvas c in Canvases())
        {
            s.Append("  [" + c.name + Values(c.gameObject));
            for (int i = 0; i < c.transform.childCount; i++)
            {
                GameObject child = c.transform.GetChild(i).gameObject;
                // Only the direct children of a canvas are listed, filtered by their own
                // activeSelf, so grandchildren never appear.
                s.Append(child.activeSelf ? " | " + child.name + Values(child) : "");
            }
            s.AppendLine("]");
        }
        foreach (GameObject g in SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(Tree).Where(g => g.activeInHierarchy))
        {
            Rigidbody2D body = g.GetComponent<Rigidbody2D>();
            Camera camera = g.GetComponent<Camera>();
            Animator animator = g.GetComponent<Animator>();
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            // Colours are compared by their printed form with three decimals, so a tint that
            // rounds to white counts as white.
            bool tinted = sprite != null && sprite.color.ToString() != Color.white.ToString();
            if (body == null && camera == null && animator == null && !tinted)
            {
                continue;
            }
            s.Append($"  {Path(g.transform)} at {g.transform.position} facing {Facing(g.transform)}");
            s.Append(body != null ? " velocity " + body.velocity : "");
            s.Append(camera != null ? " size " + camera.orthographicSize : "");
            s.Append(animator != null && !animator.enabled ? " animator off" : "");
            // Prints only those names from flags that the animator holds true, in the order of the
            // array. No other parameter is ever shown.
            s.Append(animator != null ? string.Concat(flags.Where(animator.GetBool).Select(f => " " + f)) : "");
            s.Append(tinted ? " colour " + sprite.color : "");
            s.AppendLine();
        }
        return s.ToString();
    }
}

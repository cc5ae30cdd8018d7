// The engine's part for a person at a console: starts the game on scene 0 and carries out typed
// commands that stand for touches, button clicks and what the physics would report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Run parses each typed line and Command carries it out, either by running engine frames or by
/// sending scripts the messages that touches, buttons and contacts would produce.
/// </summary>
public class Host
{
    /// <summary>
    /// Static, so every Host shares it; its Url has to be in SceneZero.TimePageUrl before Build
    /// reads it for the daily reward.
    /// </summary>
    static readonly TimePage timePage = new TimePage();
    /// <summary>
    /// Zone and body pairs put together by enter and not yet separated by exit; Frames sends each
    /// pair OnTriggerStay2D once a frame.
    /// </summary>
    readonly List<(GameObject zone, GameObject body)> inside = new List<(GameObject, GameObject)>();

    public const string Help = "frames N | wait SECONDS | touch X Y | pinch X0 Y0 X1 Y1 | lift | down NAME | up NAME | click NAME | call NAME METHOD [TEXT] | key P|Home"
        + " | hit A B [RVX RVY] | part A B | enter ZONE NAME | exit ZONE NAME | move NAME X Y | speed NAME VX VY | show NAME | prefs";

    /// <summary>Starts the game with its saved data in dataDir and loads scene 0.</summary>
    public Host(string dataDir)
    {
        Engine.Reset(dataDir);
        SceneZero.TimePageUrl = timePage.Url;
        // Every load request rebuilds scene 0, whatever level number it asks for.
        Engine.LoadScene = level => SceneZero.Build();
        SceneZero.Build();
    }

    public static GameObject Find(string name)
    {
        // Engine.Objects lists objects in creation order, so the newest object of that name wins;
        // destroyed objects are no longer listed.
        return Engine.Objects.LastOrDefault(g => g.name == name) ?? throw new Usage("no object named '" + name + "'");
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            // The implicit bool of a destroyed Object is false, so a pair goes as soon as its zone
            // or body is destroyed.
            inside.RemoveAll(p => !p.zone || !p.body);
            // Stay messages go out before Engine.Frame, so scripts get them ahead of that frame's
            // Start and Update.
            foreach (var (zone, body) in inside.ToArray()) Touching(zone, body, "OnTriggerStay2D");
            Engine.Frame();
        }
    }

    static void Touching(GameObject zone, GameObject body, string message)
    {
        // Each side gets the other side's Collider2D as its argument, or null if that side has
        // none.
        zone.SendMessage(message, body.GetComponent<Collider2D>());
        body.SendMessage(message, zone.GetComponent<Collider2D>());
    }

    static float F(string s)
    {
        // The invariant culture parses "1.5" the same on any system locale; any other text raises
        // Usage.
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : throw new Usage("not a number: '" + s + "'");
    }

    /// <summary>Carries out one command line and prints its result.</summary>
    public void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            // Five empty words pad the array so commands can index up to w[5]; "touch 3" then
            // reaches F("") for its y and is reported as not a number.
            Command(w.Concat(Enumerable.Repeat("", 5)).ToArray());
        }
        catch (Usage e)
        {
            Console.WriteLine("? " + e.Message + "\n  " + Help);
        }
        catch (Exception e)
        {
            // The call command invokes through reflection, which wraps the script's exception in
            // TargetInvocationException, so the inner one is logged.
            Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
        }
        // A frame loads a requested scene at its own end, so this catches loads asked for by a
        // command outside a frame, such as a click; the extra frame lets the rebuilt scene's
        // scripts Start.
        if (Engine.LoadPending()) Frames(1);
    }

    class Usage : Exception
    {
        public Usage(string message) : base(message) { }
    }

    void Command(string[] w)
    {
        switch (w[0])
        {
            // The count is truncated, so "frames 2.9" runs 2; Time.time is set at the start of
            // each frame, so the first "frames 1" prints 0.00.
            case "frames": Frames((int)F(w[1])); Console.WriteLine("time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s"); break;
            // Seconds become whole frames at 60 a second: "wait 0.5" runs "frames 30", which
            // prints the time.
            case "wait": Run("frames " + (int)Math.Round(F(w[1]) / Engine.FrameTime)); break;
            case "touch":
            case "pinch":
            case "lift":
                // lift sets no fingers, touch one and pinch two; finger i reads w[1+2i] and
                // w[2+2i], so "pinch 1 2 3 4" gives (1, 2) and (3, 4).
                Input.SetTouches(Enumerable.Range(0, w[0] == "lift" ? 0 : w[0] == "touch" ? 1 : 2).Select(i => new Vector2(F(w[1 + 2 * i]), F(w[2 + 2 * i]))).ToArray());
                Frames(1);
                Console.WriteLine(Input.touchCount + " finger(s); world " + Camera.main.ScreenToWorldPoint(Input.mousePosition) + ", camera " + Camera.main.transform.position + " size " + Camera.main.orthographicSize);
                break;
            case "down": Find(w[1]).SendMessage("OnMouseDown"); Console.WriteLine("pressed " + w[1]); break;
            case "up": Find(w[1]).SendMessage("OnMouseUp"); Console.WriteLine("released " + w[1]); break;
            case "click":
                Button button = Find(w[1]).GetComponent<Button>() ?? throw new Usage(w[1] + " is no button");
                // A disabled button, or one on an inactive object or parent, is refused and no
                // listener runs.
                if (!button.enabled || !button.gameObject.activeInHierarchy) { Console.WriteLine("refused: " + w[1] + " is " + (button.enabled ? "not shown" : "disabled")); break; }
                Console.WriteLine("clicked " + w[1]);
                button.onClick.Invoke();
                break;
            case "call":
                // The padding adds trailing spaces that Trim removes, so "call X Say hi there"
                // passes "hi there".
                string text = string.Join(" ", w.Skip(3)).Trim();
                foreach (MonoBehaviour b in Find(w[1]).GetComponents<MonoBehaviour>())
                {
                    // The first script with a public instance method of that name is called, with
                    // the text if it takes one parameter, otherwise with none.
                    MethodInfo m = b.GetType().GetMethod(w[2], BindingFlags.Public | BindingFlags.Instance);
                    if (m == null) continue;
                    Console.WriteLine("called " + b.GetType().Name + "." + w[2]);
                    m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { text } : null);
                    return;
                }
                throw new Usage(w[1] + " has no public method '" + w[2] + "'");
            case "key": Input.ReleaseKey(Enum.TryParse(w[1], out KeyCode key) ? key : throw new Usage("no key '" + w[1] + "'")); Frames(1); Console.WriteLine("released key " + w[1]); break;
            case "hit":
            case "part":
                GameObject a = Find(w[1]), o = Find(w[2]);
                Vector2 rv = w[3] == "" ? Vector2.zero : new Vector2(F(w[3]), F(w[4]));
                string message = w[0] == "hit" ? "OnCollisionEnter2D" : "OnCollisionExit2D";
                a.SendMessage(message, new Collision2D(o, rv));
                // The second object gets the first as partner and the velocity reversed: "hit A B
                // 2 0" gives A (2, 0) and B (-2, 0).
                o.SendMessage(message, new Collision2D(a, rv * -1));
                Console.WriteLine(message + ": " + w[1] + ", " + w[2]);
                break;
            case "enter":
            case "exit":
                GameObject zone = Find(w[1]), body = Find(w[2]);
                // Removing first keeps one entry per pair, so a repeated enter does not double the
                // stay messages; exit still sends OnTriggerExit2D for a pair that was not inside.
                inside.RemoveAll(p => p.zone == zone && p.body == body);
                if (w[0] == "enter") inside.Add((zone, body));
                Touching(zone, body, w[0] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D");
                Console.WriteLine(w[2] + (w[0] == "enter" ? " is in " : " left ") + w[1]);
                break;
            case "move": Transform t = Find(w[1]).transform; t.position = new Vector3(F(w[2]), F(w[3]), t.position.z); Show(w[1]); break;
            case "speed": Find(w[1]).GetComponent<Rigidbody2D>().velocity = new Vector2(F(w[2]), F(w[3])); Show(w[1]); break;
            case "show": Show(w[1]); break;
            case "prefs": foreach (var p in PlayerPrefs.All) Console.WriteLine(p.Key + " = " + Convert.ToString(p.Value, CultureInfo.InvariantCulture)); break;
            default: throw new Usage("unknown command '" + w[0] + "'");
        }
    }

    static void Show(string name)
    {
        GameObject g = Find(name);
        Transform t = g.transform;
        // Three states: active, set active but under an inactive parent, or set inactive.
        Console.WriteLine(name + ": " + (g.activeInHierarchy ? "active" : g.activeSelf ? "hidden by its parent" : "inactive") + ", position " + t.position
            + ", angle " + t.eulerAngles.z.ToString("0.#", CultureInfo.InvariantCulture) + ", scale " + t.localScale + ", parent " + (t.parent ? t.parent.name : "none"));
        // A plain Transform is skipped since the line above shows it; a RectTransform stays so its
        // size is listed.
        foreach (Component c in g.GetComponents<Component>().Where(c => c != t || c is RectTransform))
        {
            // Behaviours and renderers report their enabled flag; any other component counts as
            // on.
            bool on = c is Behaviour b ? b.enabled : !(c is Renderer r) || r.enabled;
            Console.WriteLine("  " + c.GetType().Name + (on ? "" : " (off)") + Describe(c));
        }
    }

    static string Describe(Component c)
    {
        switch (c)
        {
            case Text x: return " \"" + x.text + "\" " + x.color;
            case Image x: return " " + x.color + (x.sprite ? " sprite " + x.sprite.name : "");
            case SpriteRenderer x: return " " + x.color + (x.sprite ? " sprite " + x.sprite.name : "");
            case RectTransform x: return " size " + x.sizeDelta;
            case Rigidbody2D x: return " " + x.bodyType + ", velocity " + x.velocity + ", mass " + x.mass;
            case AudioSource x: return (x.clip ? " clip " + x.clip.name : "") + (x.isPlaying ? " playing" : "");
            case LineRenderer x: return " " + x.positionCount + " points";
            case CircleCollider2D x: return " radius " + x.radius + (x.isTrigger ? " trigger" : "");
            case BoxCollider2D x: return " size " + x.size + (x.isTrigger ? " trigger" : "");
            case Joint2D x: return x.connectedBody ? " to " + x.connectedBody.name : "";
            case Camera x: return " size " + x.orthographicSize;
            default: return "";
        }
    }
}

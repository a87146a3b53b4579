/*
 * Builds the viewer's scene in code and turns typed commands into engine input. The constructor
 * creates the anatomy root and its system objects, a camera, the viewer, and a canvas with twelve
 * text buttons and a flag image. It wires these into the AppRoot and UIControl fields and runs one
 * frame. Execute splits a line into a command word and its arguments, then hands them to helpers.
 * Most helpers stage input (a pending click, pending text, touch arrays or held keys) and call
 * Scene.Frame so that frame can read it. ScreenText and ModelText read the resulting state back as
 * text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does what the engine and the scene do for the viewer: builds the scene's objects, wires the
/// public fields as the editor would, runs frames and carries out the typed commands.
/// </summary>
public class Session
{
    /// <summary>
    /// Returned by Execute for any command word it does not recognise, so it also serves as the
    /// reply to "help".
    /// </summary>
    public const string Help = "commands: press LABEL | click TEXT [N] | clickat X Y | type TEXT | tap PART [ctrl] | " +
        "tapat X Y [ctrl] | drag X1 Y1 X2 Y2 | pinch D | pan DX DY | pause | resume | frames N | screen | model | quit";

    /// <summary>
    /// Root of every part; FindTapPoint and ModelText search the renderers below it.
    /// </summary>
    public readonly GameObject anatomy;
    public readonly GameObject canvas;
    public readonly AppRoot app;
    public readonly UIControl menu;
    /// <summary>
    /// Kept in creation order because Press passes a button's index k to menu.ButtonClick, and
    /// but1..but12 are assigned from these same indices.
    /// </summary>
    readonly GameObject[] buttons = new GameObject[12];
    /// <summary>
    /// The Image whose sprite name ScreenText reports as the flag.
    /// </summary>
    readonly Image flag;

    public Session(int width, int height, string dataDir)
    {
        Scene.Reset();
        // Screen size and data path are set before any component exists, so everything built below
        // already sees them at the first frame.
        Screen.width = width;
        Screen.height = height;
        // CreateDirectory also makes missing parent folders and does nothing if the folder exists,
        // so a new --data path works.
        Directory.CreateDirectory(dataDir);
        Application.persistentDataPath = dataDir;

        anatomy = new GameObject("Anatomy");
        // The skeleton model is loaded as "Skeleton" but renamed "Skeletal" under Anatomy, beside
        // the other system objects.
        Place("Skeleton", "Skeletal");
        foreach (string name in new string[] { "Muscular", "Circulatory", "Digestive", "Nervous", "Respiratory", "Urogenital" })
        {
            // These six systems are empty objects with no Renderer, so tap and model find nothing
            // in them.
            new GameObject(name).transform.parent = anatomy.transform;
        }
        // The ear starts inactive; GetComponentsInChildren without includeInactive skips it, so
        // tap and model ignore its parts while it stays off.
        Place("Ear", "ear").SetActive(false);

        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -5);

        GameObject viewer = new GameObject("Main UI");
        app = viewer.AddComponent<AppRoot>();

        canvas = new GameObject("Canvas");
        // Each button gets a child named exactly "Text" holding a Text component; Press and
        // ScreenText look it up with FindChild("Text").
        for (int k = 0; k < 12; k++)
        {
            buttons[k] = new GameObject("Button" + (k + 1));
            buttons[k].transform.parent = canvas.transform;
            GameObject text = new GameObject("Text");
            text.transform.parent = buttons[k].transform;
            text.AddComponent<Text>();
        }
        GameObject image = new GameObject("Flag");
        image.transform.parent = canvas.transform;
        flag = image.AddComponent<Image>();

        // The "as Material" cast yields null instead of throwing if the asset is missing or is not
        // a Material.
        app.HighlightedMat = Resources.Load("Highlight", typeof(Material)) as Material;
        app.mainUIObj = viewer;
        app.MenuCanvas = canvas;

        menu = new GameObject("Menu").AddComponent<UIControl>();
        menu.MenuCanvas = canvas;
        menu.anatomyObjs = anatomy;
        menu.mainUI = viewer;
        menu.image11 = image;
        menu.ENsprite = new Sprite { name = "flag EN" };
        menu.FRsprite = new Sprite { name = "flag FR" };
        menu.ESsprite = new Sprite { name = "flag ES" };
        menu.DEsprite = new Sprite { name = "flag DE" };
        // The button fields take buttons[0] to buttons[11] in order, matching the index Press
        // passes to ButtonClick.
        menu.but1 = buttons[0];
        menu.but2 = buttons[1];
        menu.but3 = buttons[2];
        menu.but4 = buttons[3];
        menu.but5 = buttons[4];
        menu.but6 = buttons[5];
        menu.but7 = buttons[6];
        menu.but8 = buttons[7];
        menu.but9 = buttons[8];
        menu.but10 = buttons[9];
        menu.but11 = buttons[10];
        menu.but12 = buttons[11];

        // This first frame runs only after every field is wired.
        Scene.Frame();
    }

    GameObject Place(string model, string name)
    {
        // The cast assumes the resource is a GameObject prefab.
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(model));
        go.name = name;
        go.transform.parent = anatomy.transform;
        return go;
    }

    public string Execute(string line)
    {
        // Empty entries are dropped, so repeated spaces do not create empty words. Only the
        // command word is lower-cased, so arguments keep their case.
        List<string> words = new List<string>(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
        string command = words[0].ToLowerInvariant();
        words.RemoveAt(0);
        // Rejoins the arguments with single spaces, so "press  Save   and load" looks for "Save
        // and load".
        string rest = string.Join(" ", words);
        switch (command)
        {
            case "press": return Press(rest);
            case "click": return Click(words);
            // A missing or non-numeric argument throws here; the caller prints the exception as an
            // error line.
            case "clickat": return ClickAt(new Vector2(Number(words[0]), Number(words[1])), "");
            case "type": return Type(rest);
            case "tap":
            // Both commands go to Tap, which tells them apart by the command word.
            case "tapat": return Tap(command, words);
            case "drag": return Drag(new Vector2(Number(words[0]), Number(words[1])), new Vector2(Number(words[2]), Number(words[3])));
            // Pinch runs with zero pan, and pan below runs with zero spread.
            case "pinch": return Pinch(Number(words[0]), Vector2.zero, "pinched by " + words[0]);
            case "pan": return Pinch(0, new Vector2(Number(words[0]), Number(words[1])), "panned by " + words[0] + " " + words[1]);
            case "pause":
                Scene.Pause(true);
                return "paused";
            case "resume":
                Scene.Pause(false);
                // One frame runs right away, so the resumed state shows before the reply.
                Scene.Frame();
                return "resumed";
            // The float is truncated, so "frames 2.7" runs 2 frames. A negative count runs none,
            // but the reply still says "ran -3 frames".
            case "frames": return Frames((int)Number(words[0]));
            case "screen": return ScreenText();
            case "model": return ModelText();
            case "quit":
                Application.Quit();
                return "quit";
            default: return Help;
        }
    }

    /// <summary>
    /// Invariant culture makes "1.5" parse the same under any system locale.
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    string Frames(int n)
    {
        // Stops early once a frame requests quit, although the reply still reports n.
        for (int i = 0; i < n && !Application.quitRequested; i++)
        {
            Scene.Frame();
        }
        return "ran " + n + " frames";
    }

    string Press(string label)
    {
        if (!canvas.activeInHierarchy)
            return "the menu is not shown";
        for (int k = 0; k < 12; k++)
        {
            // Matching ignores case. The first button with that label wins, so duplicate labels
            // always press the lowest index.
            if (string.Equals(buttons[k].transform.FindChild("Text").GetComponent<Text>().text, label, StringComparison.OrdinalIgnoreCase))
            {
                // The menu is driven through ButtonClick directly, not through a screen click.
                menu.ButtonClick(k);
                Scene.Frame();
                return "pressed " + label + (Application.quitRequested ? "; the app quit" : "");
            }
        }
        return "no menu button " + label;
    }

    /// <summary>Clicks the N-th button (from 1) whose text or icon name is the given one.</summary>
    string Click(List<string> words)
    {
        int n = 1;
        // The last word counts as N only when there are at least two words and it parses as an
        // int. "click Save 2" gives text "Save" and n 2, while "click 2" gives text "2" and n 1.
        // The else branch restores n because a failed TryParse sets it to 0.
        if (words.Count > 1 && int.TryParse(words[words.Count - 1], out n))
            words.RemoveAt(words.Count - 1);
        else
            n = 1;
        string text = string.Join(" ", words);
        int seen = 0;
        foreach (GUIControl c in GUI.controls)
        {
            // Because && short-circuits, seen grows only for Button controls whose text matches,
            // counted in GUI.controls order.
            if (c.kind == "Button" && string.Equals(c.text, text, StringComparison.OrdinalIgnoreCase) && ++seen == n)
            {
                // A zero-width or zero-height visible rect means the button is scrolled or clipped
                // out of view.
                if (c.visible.width <= 0 || c.visible.height <= 0)
                    return "button " + text + " is out of view";
                return ClickAt(OpenPoint(c), text);
            }
        }
        return "no button " + text + (n > 1 ? " " + n : "") + " on the screen";
    }

    /// <summary>The centre of the control's visible part, or a point of it that no window covers.</summary>
    static Vector2 OpenPoint(GUIControl c)
    {
        Rect v = c.visible;
        // The loop is skipped for a control inside a window, which gets its centre.
        for (int i = -1; i < 25 && !c.inWindow; i++)
        {
            // i = -1 tries the centre first. Then i%5 and i/5 step through a 5-by-5 grid at
            // sixths. For example, i = 7 gives column 3 and row 2, which is (x + w*3/6, y +
            // h*2/6). The first point outside every Window rect is used.
            Vector2 p = i < 0 ? v.center : new Vector2(v.x + v.width * (1 + i % 5) / 6f, v.y + v.height * (1 + i / 5) / 6f);
            if (!GUI.controls.Exists(w => w.kind == "Window" && w.rect.Contains(p)))
                return p;
        }
        // Reached when the control is in a window, or when all 26 points are covered.
        return v.center;
    }

    string ClickAt(Vector2 point, string text)
    {
        // The click is staged for the next frame. GUI.clicked is read right after that frame,
        // before any further frame runs.
        GUI.pendingClick = point;
        Scene.Frame();
        GUIControl clicked = GUI.clicked;
        // A second frame runs only if the click did not quit the app.
        if (!Application.quitRequested)
            Scene.Frame();
        if (clicked == null)
            return "the click at " + point + " reached no button";
        return "clicked " + (text.Length > 0 ? text : "\"" + clicked.text + "\"") + " at " + point +
            (Application.quitRequested ? "; the app quit" : "");
    }

    string Type(string text)
    {
        GUI.pendingText = text;
        Scene.Frame();
        // The reply shows the field's text after the frame, not the raw input.
        return GUI.typedInto == null ? "no text field on the screen" : "typed \"" + GUI.typedInto.text + "\"";
    }

    string Tap(string command, List<string> words)
    {
        // Only a last word of exactly "ctrl" (lower case) counts.
        bool ctrl = words.Count > 0 && words[words.Count - 1] == "ctrl";
        if (ctrl)
            words.RemoveAt(words.Count - 1);
        // Checked after "ctrl" is removed, so it refuses the tap with no touch sent.
        if (!app.gameObject.activeInHierarchy)
            return "the viewer is not shown";
        string what;
        Vector2 point;
        if (command == "tapat")
        {
            point = new Vector2(Number(words[0]), Number(words[1]));
            what = "";
        }
        else
        {
            what = string.Join(" ", words);
            string reason = FindTapPoint(what, out point);
            if (reason != null)
                return reason;
        }
        // Left Control is held through both touch frames. Clear afterwards drops every held key,
        // not only this one.
        if (ctrl)
            Input.keysHeld.Add(KeyCode.LeftControl);
        // Began and Ended fall on separate frames at the same point with zero movement.
        Touches(Finger(point, Vector2.zero, TouchPhase.Began));
        Touches(Finger(point, Vector2.zero, TouchPhase.Ended));
        Input.touches = new Touch[0];
        Input.keysHeld.Clear();
        return "tapped " + (what.Length > 0 ? what + " at " : "") + point + (ctrl ? " with Left Control" : "");
    }

    /// <summary>A point of the part's box on screen where the part is the nearest thing hit.</summary>
    string FindTapPoint(string name, out Vector2 point)
    {
        point = Vector2.zero;
        foreach (Renderer r in anatomy.GetComponentsInChildren<Renderer>())
        {
            if (r.name != name)
                continue;
            // The bounds' min and max corners are projected and clamped to the screen, so every
            // sample point lies on screen.
            Vector3 a = Camera.main.WorldToScreenPoint(r.bounds.min);
            Vector3 b = Camera.main.WorldToScreenPoint(r.bounds.max);
            a = new Vector3(Math.Clamp(a.x, 0, Screen.width), Math.Clamp(a.y, 0, Screen.height), 0);
            b = new Vector3(Math.Clamp(b.x, 0, Screen.width), Math.Clamp(b.y, 0, Screen.height), 0);
            // Tries a 7-by-7 grid at eighths inside the box, edges excluded. With a = (100,200)
            // and b = (300,400), the first point is (125,225). Success means the 1000-unit ray
            // hits this renderer's own object, and the method then returns null.
            for (int i = 1; i < 8; i++)
            {
                for (int j = 1; j < 8; j++)
                {
                    point = new Vector2(a.x + (b.x - a.x) * i / 8f, a.y + (b.y - a.y) * j / 8f);
                    RaycastHit hit;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(point), out hit, 1000) && hit.collider.gameObject == r.gameObject)
                        return null;
                }
            }
            // Only the first renderer with the name is tried, so a duplicate name is never
            // checked.
            return "part " + name + " is covered by other parts";
        }
        // Also the reply when the name matches only inactive parts, since those are not listed.
        return "no part " + name + " in view";
    }

    string Drag(Vector2 from, Vector2 to)
    {
        // The ten Moved frames each go a tenth of the way and carry that tenth as their delta.
        // From (0,0) to (100,50) they stop at (10,5), (20,10) … (100,50).
        Vector2 step = (to - from) * 0.1f;
        Touches(Finger(from, Vector2.zero, TouchPhase.Began));
        for (int i = 1; i <= 10; i++)
        {
            Touches(Finger(from + step * i, step, TouchPhase.Moved));
        }
        Touches(Finger(to, Vector2.zero, TouchPhase.Ended));
        Input.touches = new Touch[0];
        return "dragged from " + from + " to " + to;
    }

    /// <summary>Two fingers about the screen's centre move apart by spread and together by pan.</summary>
    string Pinch(float spread, Vector2 pan, string done)
    {
        // Integer division, so a width of 1281 gives a centre x of 640.
        Vector2 centre = new Vector2(Screen.width / 2, Screen.height / 2);
        // The two fingers start 200 pixels apart, one on each side of the centre.
        Vector2 apart = new Vector2(100, 0);
        // Each finger moves outward by spread/20 per frame over ten frames, so the gap grows by
        // spread in total. For spread 40 it goes from 200 to 240. A negative spread moves the
        // fingers together.
        Vector2 widen = new Vector2(spread / 20f, 0);
        Vector2 move = pan * 0.1f;
        Touches(Finger(centre - apart, Vector2.zero, TouchPhase.Began), Finger(centre + apart, Vector2.zero, TouchPhase.Began));
        for (int i = 1; i <= 10; i++)
        {
            Vector2 shift = move * i;
            // Each delta equals that finger's change in position since the last frame: pan step
            // minus widen on the left, plus widen on the right.
            Touches(Finger(centre - apart - widen * i + shift, move - widen, TouchPhase.Moved),
                    Finger(centre + apart + widen * i + shift, move + widen, TouchPhase.Moved));
        }
        Vector2 end = move * 10;
        // Both fingers end where the tenth Moved frame left them, with zero delta.
        Touches(Finger(centre - apart - widen * 10 + end, Vector2.zero, TouchPhase.Ended),
                Finger(centre + apart + widen * 10 + end, Vector2.zero, TouchPhase.Ended));
        Input.touches = new Touch[0];
        return done;
    }

    static Touch Finger(Vector2 position, Vector2 delta, TouchPhase phase)
    {
        // Only position, delta and phase are set; the other Touch fields keep their defaults.
        return new Touch { position = position, deltaPosition = delta, phase = phase };
    }

    static void Touches(params Touch[] touches)
    {
        // All fingers are set together for one frame. Callers reset Input.touches to empty
        // afterwards so later frames see no fingers.
        Input.touches = touches;
        Scene.Frame();
    }

    /// <summary>Menu labels and flag while the menu shows, then every GUI control of the last frame.</summary>
    public string ScreenText()
    {
        StringBuilder sb = new StringBuilder();
        // The menu line appears only while the canvas is active; the GUI controls are listed
        // either way.
        if (canvas.activeInHierarchy)
        {
            sb.Append("menu:");
            foreach (GameObject b in buttons)
            {
                sb.Append(" [" + b.transform.FindChild("Text").GetComponent<Text>().text + "]");
            }
            sb.AppendLine(" flag: " + (flag.sprite == null ? "none" : flag.sprite.name));
        }
        foreach (GUIControl c in GUI.controls)
        {
            sb.AppendLine(c.ToString());
        }
        // TrimEnd drops the last line break; with nothing shown, the result is empty.
        return sb.ToString().TrimEnd();
    }

    /// <summary>Each active part with its path and materials, the root's rotation, the camera's position.</summary>
    public string ModelText()
    {
        StringBuilder sb = new StringBuilder();
        foreach (Renderer r in anatomy.GetComponentsInChildren<Renderer>())
        {
            string path = r.name;
            // Walks up to the scene root, so a part X under the skeleton prints as
            // "Anatomy/Skeletal/X".
            for (Transform t = r.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            List<string> mats = new List<string>();
            foreach (Material m in r.materials)
            {
                // A null slot prints as "none", so the material list keeps its length.
                mats.Add(m == null ? "none" : m.name);
            }
            sb.AppendLine(path + ": " + string.Join(", ", mats));
        }
        // The last line has no trailing line break.
        sb.Append("root rotation " + anatomy.transform.eulerAngles + ", camera " + Camera.main.transform.position);
        return sb.ToString();
    }
}

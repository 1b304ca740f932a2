/*
 * Interprets one line of the host's command language against the live scene. Execute splits off
 * the command word and its name argument. The lookups share Find, which walks active nodes through
 * TopFirst and Walk and names them by PathOf. Results and complaints go to the given writer, while
 * click, type and key act on the scene and leave their effects to the frames that follow. Quit is
 * the one piece of state kept between calls, and Program's loop reads it after each command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's commands: show, click, type, key, wait, quit; inspect and drag for what show can't
/// print and click can't do (a node's transform and component values, a pointer's drag).
/// </summary>
public static class HostCommands
{
    /// <summary>
    /// Set only by the quit command; Program's loop stops once it sees it true after a command.
    /// </summary>
    public static bool Quit;

    public static void Execute(string line, FrameRunner frames, TextWriter output)
    {
        // At most three pieces: the command, its first word and the whole remainder, so "type
        // phone 123 456" types "123 456".
        string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // A blank or all-space line does nothing and prints nothing.
        if (parts.Length == 0)
        {
            return;
        }
        string arg = parts.Length > 1 ? parts[1] : string.Empty;
        // A name with spaces is given in double quotes, as in the views: click "btn_getcode "
        string rest = line.Trim().Substring(parts[0].Length).TrimStart();
        // A quote with no closing mate leaves arg as the raw second word, quote included.
        if (rest.StartsWith("\"") && rest.IndexOf('"', 1) > 0)
        {
            arg = rest.Substring(1, rest.IndexOf('"', 1) - 1);
        }
        switch (parts[0])
        {
            case "show":
                Show(output);
                break;
            case "click":
                Click(arg, output);
                break;
            case "type":
                // Only nodes carrying a UIInput count, so a node of the same name without one is
                // passed over and NAME#N counts inputs only.
                GameObject input = Find(arg, obj => obj.GetComponent<UIInput>() != null);
                if (input == null)
                {
                    output.WriteLine("no input " + arg);
                    break;
                }
                // Without a third piece the field is cleared to empty.
                input.GetComponent<UIInput>().value = parts.Length > 2 ? parts[2] : string.Empty;
                break;
            case "inspect":
                Inspect(arg, output);
                break;
            case "drag":
                // Drag gets every word of the line so it can read its numbers from the end,
                // whatever spaces the name has.
                Drag(arg, line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries), output);
                break;
            case "key":
                // Enum.Parse throws on a name that is not a KeyCode member, and the exception
                // leaves Execute.
                Input.PressKey(Enum.Parse<KeyCode>(arg));
                break;
            case "wait":
                // The frames run here, before Execute returns, and the count is rounded: wait 0.5
                // runs 15 frames of 1/30 s and wait 0.01 runs none. The invariant culture makes
                // the dot the decimal mark.
                frames.RunFor(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
                break;
            case "quit":
                Quit = true;
                break;
            default:
                output.WriteLine("unknown command " + parts[0]);
                break;
        }
    }

    /// <summary>
    /// Scene roots and the UI root's windows, the topmost first; inside each, in the order of the view.
    /// </summary>
    static IEnumerable<Transform> TopFirst()
    {
        // The last root in Roots comes first; inactive roots and everything below them are
        // skipped.
        foreach (GameObject root in EngineLoop.Roots.Reverse())
        {
            if (!root.activeInHierarchy)
            {
                continue;
            }
            // Children go from last to first, each subtree in Walk's order, and the root itself
            // comes after all its children: for root R with children A (holding a1) and B, the
            // order is B, A, a1, R.
            for (int i = root.transform.childCount - 1; i >= 0; i--)
            {
                foreach (Transform tf in Walk(root.transform.GetChild(i)))
                {
                    yield return tf;
                }
            }
            yield return root.transform;
        }
    }

    static IEnumerable<Transform> Walk(Transform tf)
    {
        // An inactive node ends its whole branch here; the rest is depth-first, with a node before
        // its children and the children in order.
        if (!tf.gameObject.activeInHierarchy)
        {
            yield break;
        }
        yield return tf;
        for (int i = 0; i < tf.childCount; i++)
        {
            foreach (Transform child in Walk(tf.GetChild(i)))
            {
                yield return child;
            }
        }
    }

    static string PathOf(Transform tf)
    {
        // Joins names from the scene root down, as in UIRoot/Panel/btn_ok.
        return tf.parent == null ? tf.name : PathOf(tf.parent) + "/" + tf.name;
    }

    /// <summary>
    /// NAME#N is the Nth of the nodes that NAME finds (rows cloned from one template share a name).
    /// </summary>
    static GameObject Find(string name, Func<GameObject, bool> match)
    {
        // A plain name means the first match.
        int index = 1;
        int hash = name.LastIndexOf('#');
        // hash > 0 keeps a name that starts with '#' whole. If the suffix is not a number, the
        // full name stays, TryParse leaves index 0 and Skip(-1) skips nothing, so the first match
        // is taken.
        if (hash > 0 && int.TryParse(name.Substring(hash + 1), out index))
        {
            name = name.Substring(0, hash);
        }
        // A node matches by its own name or by a path suffix, so "Panel/btn" picks a btn under
        // Panel; "row#3" takes the third matching row in TopFirst order, and null comes back when
        // fewer match.
        Transform found = TopFirst().Where(tf => (tf.name == name || PathOf(tf).EndsWith("/" + name)) && match(tf.gameObject)).Skip(index - 1).FirstOrDefault();
        return found == null ? null : found.gameObject;
    }

    static bool IsClickable(GameObject obj)
    {
        BoxCollider box = obj.GetComponent<BoxCollider>();
        // Only an enabled BoxCollider makes a node clickable; Show marks such nodes with *.
        return box != null && box.enabled;
    }

    static void Click(string name, TextWriter output)
    {
        GameObject obj = Find(name, IsClickable);
        if (obj == null)
        {
            output.WriteLine("nothing to click: " + name);
            return;
        }
        // Nodes with neither a widget nor a listener are handed to Input.PointAt instead of being
        // clicked here.
        if (obj.GetComponent<UIWidget>() == null && obj.GetComponent<UIEventListener>() == null)
        {
            Input.PointAt(obj);
            return;
        }
        UIEventListener listener = obj.GetComponent<UIEventListener>();
        // The listener's onClick runs first, then every enabled script's parameterless OnClick,
        // public or not; both fire when a node has both.
        if (listener != null && listener.onClick != null)
        {
            listener.onClick(obj);
        }
        foreach (MonoBehaviour mb in obj.GetComponents<MonoBehaviour>())
        {
            // Type.EmptyTypes picks only the overload without parameters.
            MethodInfo method = mb.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (method != null && mb.enabled)
            {
                method.Invoke(mb, null);
            }
        }
    }

    static void Show(TextWriter output)
    {
        // Roots go in list order, unlike TopFirst, so the last root prints last.
        foreach (GameObject root in EngineLoop.Roots)
        {
            ShowNode(root.transform, 0, output);
        }
    }

    static void ShowNode(Transform tf, int depth, TextWriter output)
    {
        // Inactive nodes and everything under them are left out.
        if (!tf.gameObject.activeInHierarchy)
        {
            return;
        }
        UILabel label = tf.GetComponent<UILabel>();
        UIInput input = tf.GetComponent<UIInput>();
        UISprite sprite = tf.GetComponent<UISprite>();
        SpriteRenderer sprite2d = tf.GetComponent<SpriteRenderer>();
        bool clickable = IsClickable(tf.gameObject);
        // Only nodes with something to show are printed, as in btn_ok "OK" <btn_bg> * for a
        // clickable node with a label and a sprite; other nodes print nothing, but their children
        // are still visited.
        if (label != null || input != null || sprite != null || sprite2d != null || clickable)
        {
            string text = new string(' ', depth * 2) + tf.name;
            if (label != null)
            {
                text += " \"" + label.text + "\"";
            }
            if (input != null)
            {
                text += " {" + input.value + "}";
            }
            if (sprite != null)
            {
                text += " <" + sprite.spriteName + ">";
            }
            if (sprite2d != null)
            {
                text += " <" + (sprite2d.sprite == null ? "" : sprite2d.sprite.name) + ">";
            }
            if (clickable)
            {
                text += " *";
            }
            output.WriteLine(text);
            // Depth grows only below printed nodes, so a child of a skipped node keeps that node's
            // indentation.
            depth++;
        }
        for (int i = 0; i < tf.childCount; i++)
        {
            ShowNode(tf.GetChild(i), depth, output);
        }
    }

    /// <summary>
    /// Prints a node's local transform, then a line per component with its public values of plain
    /// types (numbers, text, vectors, colours, rectangles, the names of referenced objects).
    /// </summary>
    static void Inspect(string name, TextWriter output)
    {
        // Any node matches, clickable or not.
        GameObject obj = Find(name, o => true);
        if (obj == null)
        {
            output.WriteLine("no node " + name);
            return;
        }
        Transform tf = obj.transform;
        output.WriteLine(PathOf(tf) + " position " + tf.localPosition + " rotation " + tf.localEulerAngles + " scale " + tf.localScale);
        foreach (Component c in obj.GetComponents<Component>())
        {
            if (c is Transform)
            {
                continue;
            }
            string text = "  " + c.GetType().Name;
            // Walks from the component's own type up through its bases and stops at MonoBehaviour,
            // Behaviour or Component, so their members are not listed; DeclaredOnly lists each
            // member at the level that declares it.
            for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (MemberInfo m in t.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Type type = m is FieldInfo f ? f.FieldType : m is PropertyInfo p && p.GetIndexParameters().Length == 0 ? p.PropertyType : null;
                    // Only fields and non-indexed properties whose type is primitive, an enum,
                    // string, a UnityEngine value type such as Vector3 or Color, or a
                    // UnityEngine.Object reference are printed; lists and other classes are
                    // skipped.
                    if (type == null || !(type.IsPrimitive || type.IsEnum || type == typeof(string) || type.Namespace == "UnityEngine" && type.IsValueType || typeof(UnityEngine.Object).IsAssignableFrom(type)))
                    {
                        continue;
                    }
                    // A getter that throws, or a property without a getter, drops just that value,
                    // and the rest of the line still prints.
                    try
                    {
                        object value = m is FieldInfo fi ? fi.GetValue(c) : ((PropertyInfo)m).GetValue(c);
                        // Referenced objects print as their name, or as null when empty.
                        text += " " + m.Name + "=" + (value is UnityEngine.Object o ? (o != null ? o.name : "null") : value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            output.WriteLine(text);
        }
    }

    /// <summary>
    /// drag NAME DX DY: the pointer pressed on the node moves DX, DY pixels in one frame; NGUI sends
    /// the movement as OnDrag to the node's scripts.
    /// </summary>
    static void Drag(string name, string[] parts, TextWriter output)
    {
        GameObject obj = Find(name, IsClickable);
        // Needs the command word, a name and two numbers; a quoted name with spaces only adds
        // words in the middle.
        if (obj == null || parts.Length < 4)
        {
            output.WriteLine("nothing to drag: " + name);
            return;
        }
        // The last two words are DX and DY, so drag "a b" 10 -5 moves by (10, -5); a word that is
        // not a number throws.
        Vector2 delta = new Vector2(float.Parse(parts[parts.Length - 2], System.Globalization.CultureInfo.InvariantCulture), float.Parse(parts[parts.Length - 1], System.Globalization.CultureInfo.InvariantCulture));
        foreach (MonoBehaviour mb in obj.GetComponents<MonoBehaviour>())
        {
            // Only an OnDrag taking one Vector2 is called, on every enabled script that has one.
            MethodInfo method = mb.GetType().GetMethod("OnDrag", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(Vector2) }, null);
            if (method != null && mb.enabled)
            {
                method.Invoke(mb, new object[] { delta });
            }
        }
    }
}

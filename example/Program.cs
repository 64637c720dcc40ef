// The console host: builds the scene, then takes the user's actions from standard input, one a
// line, until the input ends. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Building the scene already runs one frame, so every script's Start and first Update have
// happened before the first command is read.
var scene = new SensorScene();
var culture = CultureInfo.InvariantCulture;
string line;
// ReadLine returns null when the input ends, which ends the loop. Blank lines and lines starting
// with # are skipped without an echo.
while ((line = Console.ReadLine()) != null)
{
    // RemoveEmptyEntries collapses runs of spaces, so "drag  700   620" gives three words, and the
    // echo prints them with single spaces.
    var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0 || words[0].StartsWith("#"))
    {
        continue;
    }
    Console.WriteLine("> " + string.Join(" ", words));
    try
    {
        // wait and show are tested before the blocking overlay, so time can still pass and the
        // tree can still be printed while a play action runs; every other command is refused then.
        if (words[0] == "wait")
        {
            scene.Run(float.Parse(words[1], culture));
            Console.WriteLine(scene.SensorLine());
        }
        else if (words[0] == "show")
        {
            foreach (var root in scene.Objects.Where(o => o.transform.parent == null))
            {
                Show(root.transform, 0);
            }
        }
        else if (scene.Find("UserBlockingObject").activeInHierarchy)
        {
            // The play action's overlay catches the user's clicks and drags.
            Console.WriteLine("blocked: a play action is running");
        }
        else if (words[0] == "drag")
        {
            // The two numbers are design units, for example "drag 700 620"; SensorScene.Drag
            // multiplies them by the canvas scale factor.
            scene.Drag(float.Parse(words[1], culture), float.Parse(words[2], culture));
        }
        else if (words[0] == "set")
        {
            // The form is "set Object Member Value". The object must be active in the hierarchy,
            // so a member on a closed menu can't be changed.
            var target = scene.Find(words[1]) ?? throw new ArgumentException("no object named " + words[1]);
            if (!target.activeInHierarchy)
            {
                throw new ArgumentException(words[1] + " is not shown");
            }
            // Components are tried in order, and the first one with a public field or a writable
            // public property of that name is used.
            var found = target.GetComponents<Component>().Select(c => (component: c, field: c.GetType().GetField(words[2]), property: c.GetType().GetProperty(words[2])))
                .FirstOrDefault(m => m.field != null || m.property?.CanWrite == true);
            // When no component matches, FirstOrDefault gives a default tuple whose field and
            // property are both null, so this throw reports the missing member.
            var type = found.field?.FieldType ?? found.property?.PropertyType ?? throw new ArgumentException(words[1] + " has no member " + words[2]);
            // The text is converted to the member's type with the invariant culture; for example
            // "0.5" becomes the float 0.5 for a float member.
            var value = Convert.ChangeType(words[3], type, culture);
            found.field?.SetValue(found.component, value);
            found.property?.SetValue(found.component, value);
        }
        else
        {
            // Any other first word names an object and the second word names a method, as in
            // "TrimmerButton ToggleButtonsVisibility".
            var target = scene.Find(words[0]) ?? throw new ArgumentException("no object named " + words[0]);
            object argument = null;
            if (words.Length > 2)
            {
                // The parse order decides the type: "3" becomes int 3, "2.5" becomes float 2.5,
                // "true" becomes a bool, and anything else stays a string. Without a third word
                // the argument stays null.
                argument = int.TryParse(words[2], NumberStyles.Integer, culture, out var i) ? i
                    : float.TryParse(words[2], NumberStyles.Float, culture, out var f) ? f
                    : bool.TryParse(words[2], out var b) ? b : words[2];
            }
            // When no component has the named method, the handler below reports it from the
            // MissingMethodException.
            target.SendMessage(words[1], argument);
        }
        // wait has already run its frames and show changes nothing, so only the other commands are
        // followed by one 0.02 s frame.
        if (words[0] != "wait" && words[0] != "show")
        {
            // The host runs a frame before the user's next action.
            scene.Run(SensorScene.FrameLength);
        }
    }
    catch (MissingMethodException)
    {
        Console.WriteLine(words[0] + " has no method " + words[1]);
    }
    catch (Exception e)
    {
        // As Unity logs a script's error and goes on, one line is printed and the next action taken.
        Console.WriteLine(e is IndexOutOfRangeException ? "missing value in: " + line.Trim()
            : e is TargetInvocationException ? e.InnerException.Message : e.Message);
    }
}

// Prints an object and its descendants depth first, indented two spaces per level, adding the
// text, dropdown value, toggle state and alpha where those components exist.
void Show(Transform transform, int depth)
{
    var shown = transform.gameObject;
    // activeSelf is tested rather than activeInHierarchy, and the return skips the whole subtree,
    // so closed menus and hidden pages don't print.
    if (!shown.activeSelf)
    {
        return;
    }
    // Entries for absent components are null, and the filter on the join drops them, so each line
    // lists only what the object has.
    var parts = new[]
    {
        new string(' ', 2 * depth) + shown.name,
        shown.GetComponent<Text>() is Text text ? "\"" + text.text + "\"" : null,
        shown.GetComponent<Dropdown>() is Dropdown dropdown ? "value=" + dropdown.value : null,
        shown.GetComponent<Toggle>() is Toggle toggle ? "isOn=" + toggle.isOn : null,
        shown.GetComponent<CanvasGroup>() is CanvasGroup group ? "alpha=" + group.alpha.ToString("0.00", CultureInfo.InvariantCulture) : null,
        "at " + transform.position,
    };
    Console.WriteLine(string.Join(" ", parts.Where(p => p != null)));
    // Enumerating a Transform yields its direct children in order, and each call goes one level
    // deeper.
    foreach (Transform child in transform)
    {
        Show(child, depth + 1);
    }
}

/*
 * Runs the game's scenes from text commands read on standard input, one command a line. Each line
 * loses everything from its first '#' and is split on spaces. Run chooses a command by its first
 * word and returns false when none matches, which prints the rejected line. Click and Show go
 * through the open scene's active objects by reflection, one to call a script method and one to
 * print each object's state. The culture is set to invariant before any parsing, so numbers read
 * and printed use '.' on every machine.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

// The host's command loop: one command a line from standard input, '#' starts a comment. The run
// starts in scene 0 and ends with the input.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Host.Start(0);
string line;
while ((line = Console.ReadLine()) != null)
{
    // Only the text before the first '#' is kept, so a line holding just a comment ends up empty
    // and is skipped.
    line = line.Split('#')[0].Trim();
    if (line.Length > 0 && !Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)))
    {
        Console.WriteLine("wrong command: " + line);
    }
}

static bool Run(string[] words)
{
    // Joins the words after the command with single spaces, so key and button names that contain
    // spaces survive the split.
    string rest = string.Join(" ", words.Skip(1));
    switch (words[0])
    {
        // A count of zero or less runs no frames but still counts as a valid command.
        case "frames" when words.Length == 2 && int.TryParse(words[1], out int n):
            for (int i = 0; i < n; i++)
            {
                Host.Frame();
            }
            return true;
        // Sets the cursor in screen pixels; with the game camera, world (10, 0) is pixel (460,
        // 300).
        case "mouse" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
            Input.mousePosition = new Vector3(x, y, 0);
            return true;
        // The last word is the value and the words before it form the axis name, so "axis a b 1"
        // sets axis "a b" to 1.
        case "axis" when words.Length > 2 && float.TryParse(words[^1], out float value):
            Input.SetAxis(string.Join(" ", words[1..^1]), value);
            return true;
        case "key" when Enum.TryParse(rest, out KeyCode key):
            Input.PressKey(key);
            return true;
        case "button" when words.Length > 1:
            Input.PressButton(rest);
            return true;
        // The when clause covers both words, and held is true only for "hold".
        case "hold" or "release" when words.Length == 2 && int.TryParse(words[1], out int button):
            Input.HoldMouse(button, words[0] == "hold");
            return true;
        // "click name" calls a method with no parameters and "click name value" calls one with a
        // single parameter.
        case "click" when words.Length is 2 or 3:
            return Click(words[1], words.Length == 3 ? words[2] : null);
        case "show" when words.Length == 1:
            Show();
            return true;
    }
    return false;
}

// Calls the public method of that name on the open scene's script that has it, as a UI button does.
static bool Click(string method, string argument)
{
    foreach (MonoBehaviour script in Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()))
    {
        MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
        // A method whose parameter count doesn't fit is passed over, and the search moves on to
        // later scripts.
        if (m != null && m.GetParameters().Length == (argument == null ? 0 : 1))
        {
            try
            {
                // Convert.ChangeType turns the text into the parameter's type, so "2" becomes the
                // int 2; text it can't parse throws FormatException and the command is rejected.
                m.Invoke(script, argument == null ? null : new[] { Convert.ChangeType(argument, m.GetParameters()[0].ParameterType) });
            }
            catch (FormatException)
            {
                return false;
            }
            // Only the first matching script, in scene order, gets the call.
            return true;
        }
    }
    return false;
}

static void Show()
{
    Console.WriteLine("time scale: " + Time.timeScale);
    foreach (GameObject obj in Host.Objects.Where(o => o.activeInHierarchy))
    {
        Vector3 right = obj.transform.right;
        // The angle is taken from the transform's right vector in whole degrees, so right = (0, 1)
        // prints 90.
        var text = new StringBuilder($"{obj.name} {obj.transform.position} angle {Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg:F0}");
        foreach (Component c in obj.GetComponents<Component>())
        {
            // The first case that fits wins, so a SpriteRenderer is printed as a Renderer;
            // transforms, colliders, bodies and cameras add nothing.
            switch (c)
            {
                case Text t:
                    text.Append($" text \"{t.text}\"");
                    break;
                case Image image:
                    text.Append($" fill {image.fillAmount:F3}");
                    break;
                case Animator animator:
                    text.Append(animator.enabled ? "" : " animator off").Append(string.Concat(animator.Parameters.Select(p => $" {p.Key}={p.Value}")));
                    break;
                case Renderer r:
                    // Reading material creates one if none was set yet, and the offset is printed
                    // only when it is not zero.
                    text.Append(r.enabled ? "" : " renderer off").Append((Vector3)r.material.mainTextureOffset == Vector3.zero ? "" : $" offset {r.material.mainTextureOffset}");
                    break;
                case MonoBehaviour script:
                    text.Append(" | " + script.GetType().Name);
                    // Only public int, float and bool fields declared on the script's own class
                    // are listed.
                    foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)
                        .Where(f => f.FieldType == typeof(int) || f.FieldType == typeof(float) || f.FieldType == typeof(bool)))
                    {
                        text.Append($" {f.Name}={f.GetValue(script)}");
                    }
                    break;
            }
        }
        Console.WriteLine(text);
    }
}

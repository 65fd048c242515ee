// Does Unity's part for the game's scripts: loads the scene and turns typed commands into taps,
// frames, key presses and collisions.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public const float FrameTime = 0.05f;

    /// <summary>Registers the Play scene's builder and loads it, as Unity does on start.</summary>
    public static void Start()
    {
        SceneManager.SetBuilder(UnityConstants.Scenes.Play, PlayScene.Build);
        SceneManager.LoadScene(UnityConstants.Scenes.Play);
        Engine.Step(FrameTime);
    }

    /// <summary>Runs one command line and returns what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        switch (words[0])
        {
            case "wait": Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture), FrameTime); return "";
            case "key": Input.Press(Enum.Parse<KeyCode>(words[1])); Engine.Step(FrameTime); return "";
            case "hit": return Hit(words[1], words[2]);
            case "show": return Show();
            case "offline": CloudOnce.Internal.Utils.InternetConnectionUtils.Offline = true; return "";
            case "online": CloudOnce.Internal.Utils.InternetConnectionUtils.Offline = false; return "";
            case "video": UnityEngine.Advertisements.Advertisement.Outcome = Enum.Parse<UnityEngine.Advertisements.ShowResult>(words[1]); return "";
            default: return Tap(words[0], words.Skip(1).ToArray());
        }
    }

    /// <summary>A button wired to Object.Method: calls that public method of a script on the active object.</summary>
    static string Tap(string target, string[] args)
    {
        int dot = target.LastIndexOf('.');
        if (dot < 0) return "unknown command: " + target + "\n";
        GameObject go = GameObject.Find(target.Substring(0, dot));
        if (go == null) return "no active object " + target.Substring(0, dot) + "\n";
        string name = target.Substring(dot + 1);
        foreach (var script in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            object[] values = m.GetParameters().Select((p, i) => p.ParameterType.IsEnum
                ? Enum.Parse(p.ParameterType, args[i])
                : Convert.ChangeType(args[i], p.ParameterType, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            try { m.Invoke(script, values); }
            catch (TargetInvocationException e) { return "Error: " + e.InnerException + "\n"; }
            return "";
        }
        return "no button " + target + "\n";
    }

    /// <summary>As the physics engine reports a touch: each side's scripts get OnTriggerEnter with the other's collider.</summary>
    static string Hit(string a, string b)
    {
        GameObject one = GameObject.Find(a), other = GameObject.Find(b);
        if (one == null || other == null) return "no active object " + (one == null ? a : b) + "\n";
        one.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        other.SendMessage("OnTriggerEnter", one.GetComponent<Collider>());
        return "";
    }

    /// <summary>The screen: each active panel, then each active Text and Slider with its path, then each active object spawned from a prefab with its position.</summary>
    public static string Show()
    {
        var sb = new StringBuilder();
        GameObject canvas = GameObject.Find("Canvas");
        foreach (Transform panel in canvas.transform)
            if (panel.gameObject.activeInHierarchy) sb.AppendLine("[" + panel.gameObject.name + "]");
        foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            var text = go.GetComponent<Text>();
            var slider = go.GetComponent<Slider>();
            if (text != null) sb.AppendLine("  " + PathOf(go.transform) + ": " + text.text);
            if (slider != null) sb.AppendLine("  " + PathOf(go.transform) + ": " + slider.value + "/" + slider.maxValue);
        }
        foreach (var go in Engine.Objects.Where(g => g.activeInHierarchy && g.name.EndsWith("(Clone)")))
            sb.AppendLine("  " + go.name + " at " + go.transform.position);
        return sb.ToString();
    }

    static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
}

/*
 * The host's part: what the scene Unity would load holds, a canvas named "UIRoot" with UIRoot on
 * it (its fields blank placeholders) and a GameManager; then the player loop, fed a player's
 * commands, one a line, with the screen printed after each:
 *   call NAME METHOD [ARG]  what a button's onClick does: a public method of a component on NAME
 *   click NAME              a tap on that object      press X Y   a tap at a screen point
 *   drag NAME DX DY         a drag from that object   wait SECONDS
 *   show                    quit (sends OnApplicationQuit)
 * NAME is an object's name, or a path of its last names such as Panel1_Railing/DoorCloseImage.
 */
using System;
using System.Globalization;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    /// <summary>How long the loop runs after each command.</summary>
    public const float Settle = 0.25f;

    public static Host Start()
    {
        PlayerLoop.Reset();
        DOTween.Clear();
        Debug.Lines.Clear();

        var canvas = new GameObject("UIRoot");
        canvas.AddComponent<Canvas>();
        UIRoot root = canvas.AddComponent<UIRoot>();
        root.m_GraphicRaycast = canvas.AddComponent<GraphicRaycaster>();
        Serialization.FillPlaceholders(root);
        foreach (Component part in new Component[] { root.m_CWMaskImage, root.m_CWTitleTrans, root.m_CWContentTrans, root.m_CWCloseTrans, root.m_CWYesCancelGo.transform, root.m_CWCancelGo.transform })
            part.transform.SetParent(root.m_CWGo.transform, false);
        root.m_CWTitleText.transform.SetParent(root.m_CWTitleTrans, false);
        root.m_CWContent.transform.SetParent(root.m_CWContentTrans, false);
        root.m_CWYesText.transform.SetParent(root.m_CWYesCancelGo.transform, false);
        root.m_CWCancelText.transform.SetParent(root.m_CWYesCancelGo.transform, false);
        root.m_CWOkText.transform.SetParent(root.m_CWCancelGo.transform, false);
        root.m_HelpCountText.transform.SetParent(root.m_HelpBtnImage.transform, false);
        root.m_LoadingTrans.SetParent(root.m_LoadingGo.transform, false);
        root.m_LoadingTrans.gameObject.AddComponent<Image>();
        foreach (GameObject hidden in new[] { root.m_LoadingGo, root.m_CWGo, root.m_PanelCloseGo, root.m_OtherCloseGo, root.m_AdMaskGo, root.m_HelpBtnImage.gameObject, root.m_HomeBtnImage.gameObject })
            hidden.SetActive(false);
        root.m_DarkMaskImage.color = root.m_FloatingTipBgImage.color = new Color(0, 0, 0, 0);
        root.m_DarkMaskImage.raycastTarget = false;

        new GameObject("GameManager").AddComponent<GameManager>();
        PlayerLoop.Run(Settle);
        return new Host();
    }

    public string Screen { get { return ScreenText.Render(); } }

    /// <summary>Runs one command; answers what went wrong, or an empty string.</summary>
    public string Execute(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return string.Empty;
        string answer = string.Empty;
        switch (words[0])
        {
            case "call": answer = Call(words); break;
            case "click":
                if (words.Length < 2 || !PointerInput.Click(GameObject.Find(words[1]))) answer = "nothing to click there";
                break;
            case "press":
                PointerInput.Press(new Vector2(Number(words, 1), Number(words, 2)));
                break;
            case "drag":
                if (words.Length < 4 || !PointerInput.Drag(GameObject.Find(words[1]), new Vector2(Number(words, 2), Number(words, 3)))) answer = "nothing to drag there";
                break;
            case "wait": PlayerLoop.Run(Number(words, 1)); return answer;
            case "show": return answer;
            case "quit": PlayerLoop.Quit(); return answer;
            default: return "unknown command " + words[0];
        }
        PlayerLoop.Run(Settle);
        return answer;
    }

    static float Number(string[] words, int index)
    {
        return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0;
    }

    static string Call(string[] words)
    {
        GameObject target = words.Length > 2 ? PlayerLoop.Find(words[1], true) : null;
        if (target == null) return "no object " + (words.Length > 1 ? words[1] : string.Empty);
        int given = words.Length > 3 ? 1 : 0;
        foreach (Component c in target.GetComponents<Component>())
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name != words[2] || ps.Length < given || ps.Length > given && !ps[given].IsOptional) continue;
                var args = new object[ps.Length];
                for (int i = 0; i < ps.Length; i++) args[i] = i < given ? Argument(words[3], ps[i].ParameterType) : ps[i].DefaultValue;
                if (given == 1 && args[0] == null) continue;
                try { m.Invoke(c, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                return string.Empty;
            }
        return "no method " + words[2] + " on " + words[1];
    }

    /// <summary>The word as the parameter's type, or null where it is not one.</summary>
    static object Argument(string word, Type type)
    {
        object value;
        if (type.IsEnum) return Enum.TryParse(type, word, out value) ? value : null;
        try { return type == typeof(string) ? word : Convert.ChangeType(word, type, CultureInfo.InvariantCulture); }
        catch (FormatException) { return null; }
    }
}

public static class Program
{
    public static void Main()
    {
        Host host = Host.Start();
        Console.Write(host.Screen);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = host.Execute(line);
            if (answer.Length > 0) Console.WriteLine("> " + answer);
            if (line.Trim() == "quit") break;
            Console.WriteLine("----");
            Console.Write(host.Screen);
        }
    }
}

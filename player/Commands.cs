using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: a public method of an active component (`Type.Method args`, or `Type#N.Method
/// args` for the Nth, counting from 1), as a button or drag event would call it; `mouse X Y`;
/// `key Escape`; `wait SECONDS`; `show`; `quit`. A call of a void method (a click) or a key press
/// runs one frame; a value-returning method, field or property is only read and printed.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "mouse":
                EngineHost.Mouse(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "key":
                EngineHost.PressKey(Enum.Parse<KeyCode>(words[1], true));
                EngineHost.Frame();
                break;
            case "wait":
                EngineHost.Run(double.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                foreach (Text text in EngineHost.ActiveComponents().OfType<Text>())
                    if (text.text.Length > 0 && text.color.a > 0f)
                        EngineHost.Print(text.name + ": " + text.text.TrimEnd('\n').Replace("\n", " / "));
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                bool read = false;
                EngineHost.StartPending();
                EngineHost.Call(() => read = Call(words));
                if (!read) EngineHost.Frame();
                break;
        }
    }

    /// <summary>Calls the method, or reads the field or property; a value it returns is printed, and
    /// true means it was a read (a value-returning method, field or property), not a click.</summary>
    private static bool Call(string[] words)
    {
        int dot = words[0].IndexOf('.');
        if (dot < 0) throw new ArgumentException("unknown command: " + words[0]);
        string[] type = words[0].Substring(0, dot).Split('#');
        string member = words[0].Substring(dot + 1);
        int nth = type.Length > 1 ? int.Parse(type[1]) : 1;
        Component target = EngineHost.ActiveComponents().Where(c => c.GetType().Name == type[0]).Skip(nth - 1).FirstOrDefault()
            ?? throw new ArgumentException("no active " + words[0].Substring(0, dot));
        string[] args = words.Skip(1).ToArray();

        MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == member && Fits(m.GetParameters(), args));
        object result;
        if (method != null)
        {
            ParameterInfo[] ps = method.GetParameters();
            result = method.Invoke(target, ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray());
            if (method.ReturnType == typeof(void)) return false;
        }
        else
        {
            MemberInfo read = target.GetType().GetMember(member).FirstOrDefault(m => m is PropertyInfo || m is FieldInfo)
                ?? throw new ArgumentException(type[0] + " has no public " + member + " for " + args.Length + " arguments");
            result = read is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)read).GetValue(target);
        }
        EngineHost.Print("= " + (result is Component c ? c.name + " at " + c.transform.position : result));
        return true;
    }

    private static bool Fits(ParameterInfo[] ps, string[] args)
        => args.Length <= ps.Length && ps.Skip(args.Length).All(p => p.HasDefaultValue)
           && ps.Take(args.Length).All(p => p.ParameterType.IsEnum || p.ParameterType == typeof(string) || p.ParameterType.IsPrimitive);

    private static object Convert(string arg, Type type)
        => type.IsEnum ? Enum.Parse(type, arg, true) : System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Reads the game's asset data (data/*.json, one file per ScriptableObject type) into those types.
/// Pictures and sounds are blank placeholders named after what they show.
/// </summary>
public static class Data
{
    /// <summary>
    /// Data files are read from a data folder beside the running program.
    /// </summary>
    private static readonly string folder = Path.Combine(AppContext.BaseDirectory, "data");
    /// <summary>
    /// One cache for both kinds: loaded lists under their file name, single assets under
    /// "Type:name", e.g. "Sprite:bg_1".
    /// </summary>
    private static readonly Dictionary<string, object> assets = new Dictionary<string, object>();
    private static JsonElement animations;

    public static T[] Load<T>(string file = null) where T : ScriptableObject
    {
        // With no file given, the type's name is used: Load<BoneStat>() reads data/BoneStat.json.
        file ??= typeof(T).Name;
        // Later calls return the same array, so every scene and script shares the same asset
        // objects.
        if (assets.TryGetValue(file, out object cached)) return (T[])cached;
        using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, file + ".json")));
        // The root must be an array; entries are named file plus index, e.g. BossStat0, BossStat1.
        T[] list = doc.RootElement.EnumerateArray().Select((e, i) => Read<T>(e, file + i)).ToArray();
        assets[file] = list;
        return list;
    }

    private static T Read<T>(JsonElement element, string name) where T : ScriptableObject
    {
        T asset = ScriptableObject.CreateInstance<T>();
        ((UnityEngine.Object)asset).name = name;
        foreach (JsonProperty p in element.EnumerateObject())
        {
            // Every property must match a public field of T, or loading stops with an exception.
            FieldInfo f = typeof(T).GetField(p.Name) ?? throw new InvalidDataException(typeof(T).Name + " has no field " + p.Name);
            f.SetValue(asset, Value(f.FieldType, p.Value));
        }
        // Sprite fields the file leaves unset get a placeholder named asset plus field, e.g.
        // "BossStat0.MonSprite".
        foreach (FieldInfo f in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite) && f.GetValue(asset) == null))
            f.SetValue(asset, Picture(name + "." + f.Name));
        return asset;
    }

    private static object Value(Type type, JsonElement v)
    {
        if (type == typeof(int)) return v.GetInt32();
        if (type == typeof(float)) return v.GetSingle();
        if (type == typeof(bool)) return v.GetBoolean();
        if (type == typeof(string)) return v.GetString();
        // Enums are given by their member name; an unknown name throws.
        if (type.IsEnum) return Enum.Parse(type, v.GetString());
        if (type == typeof(Sprite)) return Picture(v.GetString());
        if (type == typeof(Sprite[])) return v.EnumerateArray().Select(s => Picture(s.GetString())).ToArray();
        if (type == typeof(RuntimeAnimatorController[])) return v.EnumerateArray().Select(s => Controller(s.GetString())).ToArray();
        throw new InvalidDataException("no reader for " + type.Name);
    }

    public static Sprite Picture(string name) => Asset(name, () => new Sprite(name));

    public static AudioClip Sound(string name) => Asset(name, () => new AudioClip(name));

    /// <summary>An animator controller of data/animations.json: its states are clips with a length,
    /// looping, position keys, the state that follows, and events [time, method, argument].</summary>
    public static RuntimeAnimatorController Controller(string name) => Asset(name, () =>
    {
        // animations.json is read once, on the first controller asked for.
        if (animations.ValueKind == JsonValueKind.Undefined)
            animations = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "animations.json"))).RootElement;
        // Missing keys default to length 1, no loop, no next state, no positions and no events; a
        // position key is [x, y] with z 0.
        return new RuntimeAnimatorController(name, animations.GetProperty(name).EnumerateArray().Select(s => new AnimationClip(s.GetProperty("name").GetString())
        {
            length = s.TryGetProperty("length", out JsonElement length) ? length.GetSingle() : 1f,
            isLooping = s.TryGetProperty("loop", out JsonElement loop) && loop.GetBoolean(),
            next = s.TryGetProperty("next", out JsonElement next) ? next.GetString() : null,
            positions = s.TryGetProperty("positions", out JsonElement keys)
                ? keys.EnumerateArray().Select(k => new Vector3(k[0].GetSingle(), k[1].GetSingle(), 0f)).ToArray() : new Vector3[0],
            events = s.TryGetProperty("events", out JsonElement events) ? events.EnumerateArray().Select(Event).ToArray() : new AnimationEvent[0]
        }).ToArray());
    });

    // A MonsterState argument goes as its number, as Unity passes enum parameters.
    private static AnimationEvent Event(JsonElement e)
    {
        var evt = new AnimationEvent { time = e[0].GetSingle(), functionName = e[1].GetString() };
        if (e.GetArrayLength() > 2)
        {
            evt.stringParameter = e[2].GetString();
            // A third element must name a MonsterState, or Enum.Parse throws.
            evt.intParameter = (int)Enum.Parse<MonsterState>(evt.stringParameter);
        }
        return evt;
    }

    private static T Asset<T>(string name, Func<T> make)
    {
        string key = typeof(T).Name + ":" + name;
        // make runs only on the first request for a key.
        if (!assets.TryGetValue(key, out object asset)) assets[key] = asset = make();
        return (T)asset;
    }
}

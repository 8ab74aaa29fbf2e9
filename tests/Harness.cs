using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as the player does: its own scenes and prefabs, typed commands, a fresh run each
// time (the engine, the game's static state and the saved prefs start over), a seeded Random.
public static class Play
{
    static readonly List<(FieldInfo field, object value)> statics = new List<(FieldInfo, object)>();
    static StringWriter output;

    static Play()
    {
        foreach (Type type in new[] { typeof(Main), typeof(GameObject), typeof(Scenes) }.SelectMany(t => t.Assembly.GetTypes()))
        {
            if (type.IsGenericTypeDefinition) continue;
            foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!f.IsInitOnly && !f.IsLiteral) statics.Add((f, f.GetValue(null)));
            }
        }
        Scenes.Register();
    }

    // A new run starting at scene (setup changes the new player's game first); what it prints is
    // kept for Printed.
    public static void Start(string scene, Action setup = null, int seed = 1)
    {
        Host.Reset();
        foreach ((FieldInfo f, object value) in statics)
        {
            f.SetValue(null, value);
            if (value is IList list && !list.IsFixedSize) list.Clear();
        }
        UnityEngine.Random.InitState(seed);
        output = new StringWriter();
        Console.SetOut(output);
        if (setup != null) setup();
        Assert.True(Commands.Start(scene));
    }

    public static void Do(params string[] lines)
    {
        foreach (string line in lines) Commands.Run(line);
    }

    // What was printed since the last call.
    public static string Printed()
    {
        string s = output.ToString();
        output.GetStringBuilder().Clear();
        return s;
    }

    public static string Screen()
    {
        Printed();
        Commands.Look();
        return Printed();
    }

    public static GameObject Find(string name) { return Host.Find(name); }
    public static T Get<T>(string name) { return Host.Find(name).GetComponent<T>(); }
    public static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
    public static UserData User { get { return MainData.Sington().GetUserData(); } }
    public static GameDataEditor.GDEDollData Doll(string key) { return (GameDataEditor.GDEDollData)MainData.Sington().GetGameData()[key]; }
}

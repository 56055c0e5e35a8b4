using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the program through the example's host, with its own save folder.</summary>
public sealed class Game : IDisposable
{
    private static readonly System.Collections.Generic.Dictionary<FieldInfo, object> Initial = typeof(StartUP).Assembly.GetTypes()
        .Where(t => !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .ToDictionary(f => f, f => f.GetValue(null));

    public readonly string Dir;
    public readonly Host Host;

    public Game(Action<string> prepare = null, string rankingUrl = null, string dir = null)
    {
        Dir = dir ?? Path.Combine(Path.GetTempPath(), "cubepuzzle3d-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Dir);
        // The scripts keep static state across scenes: a new start of the program begins from their initial values.
        foreach (var field in Initial) field.Key.SetValue(null, field.Value);
        if (prepare != null) prepare(Dir);
        Host = new Host(Dir, rankingUrl);
    }

    public string Do(params string[] commands)
    {
        foreach (string c in commands) Host.Execute(c);
        return Host.Screen();
    }

    public static T Find<T>(string name) where T : Component
    {
        return PlayerLoop.AllTransforms().First(t => t.gameObject.name == name).gameObject.GetComponent<T>();
    }

    public string File(string name)
    {
        return System.IO.File.ReadAllText(Path.Combine(Dir, name));
    }

    public static void Write(string dir, string name, string text)
    {
        System.IO.File.WriteAllText(Path.Combine(dir, name), text);
    }

    /// <summary>What the commands print to the console (the share sheet, OpenURL).</summary>
    public string Output(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public void Dispose()
    {
        Host.Dispose();
    }
}

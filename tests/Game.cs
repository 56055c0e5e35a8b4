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

    /// <summary>Opens a scene as the game's own scene loads do.</summary>
    public string Open(string scene, params string[] commands)
    {
        PlayerLoop.LoadScene(scene);
        return Do(commands);
    }

    /// <summary>Puts a record on the ranking server stand-in, as the game's score registration does.</summary>
    public static void Seed(string name, int kind, int ms)
    {
        byte[] frame = new byte[18];
        System.Text.Encoding.ASCII.GetBytes("STS?").CopyTo(frame, 0);
        frame[5] = 10;
        frame[6] = (byte)kind;
        BitConverter.GetBytes(System.Net.IPAddress.HostToNetworkOrder(ms)).CopyTo(frame, 8);
        using (System.Net.Http.HttpClient client = new System.Net.Http.HttpClient())
        using (System.Net.Http.MultipartFormDataContent form = new System.Net.Http.MultipartFormDataContent())
        {
            form.Add(new System.Net.Http.StringContent(name), "UserName");
            form.Add(new System.Net.Http.ByteArrayContent(frame), "uploadfile", "Dummy");
            Assert.Equal("0", client.PostAsync(StartUP.URL, form).Result.Content.ReadAsStringAsync().Result);
        }
    }

    /// <summary>The screen's line of shown buttons.</summary>
    public static string Buttons(string screen)
    {
        return screen.Substring(screen.IndexOf("Buttons:"));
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

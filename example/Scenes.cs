// The scene table: which scripts each scene has and the few scene values the scripts need. Everything else
// the scripts look up by name is created when they first look for it.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Per scene, the object whose value the `set` command changes and the script method its change calls.</summary>
    public static readonly Dictionary<string, string> ChangeHandlers = new Dictionary<string, string>
    {
        { "Toggle2", "GameKindToggle_changed" },
        { "Toggle3", "GameKindToggle_changed" },
        { "Toggle4", "GameKindToggle_changed" },
        { "Toggle5", "GameKindToggle_changed" },
        { "Scrollbar", "ScrollbarValue_Changed" },
        { "NameField", "EnableRegisterButton" },
    };

    /// <summary>The buttons whose OnClick method is not named after them (XxxButton_Clicked calls XxxButton's).</summary>
    public static readonly Dictionary<string, string> ButtonOf = new Dictionary<string, string>
    {
        { "WholeRankingButton_Clicked", "WholeButton" },
        { "TodayRankingButton_Clicked", "TodayButton" },
        { "MonthRankingButton_Clicked", "MonthButton" },
        { "PrivateRankingButton_Clicked", "PrivateButton" },
        { "WebRankingButton_Clicked", "WebButton" },
    };

    public static void Build(string scene)
    {
        // Every scene starts with Main Camera, which Camera.main finds by that name, and an empty
        // Canvas. An unknown scene name gets only these two objects.
        new GameObject("Main Camera").AddComponent<Camera>();
        new GameObject("Canvas");
        switch (scene)
        {
            case "StartUP":
                Script<StartUP>(scene);
                Buttons("ShareButton");
                break;
            case "Play":
                // Play and Technique both get the camera placement, cube and floor before their
                // script object is made.
                Cube();
                Script<Play>(scene);
                break;
            case "Technique":
                Cube();
                Script<Technique>(scene);
                break;
            case "Strategy":
                Script<Strategy>(scene);
                Buttons("ButtonA", "ButtonB", "ButtonC", "ButtonD", "ButtonE", "ButtonF", "ButtonG");
                break;
            case "Result":
                Buttons("ShareButton");
                // NameField is the RegisterButton script's input field. Through ChangeHandlers, it
                // is also the control whose set command calls EnableRegisterButton.
                InputField name = new GameObject("NameField").AddComponent<InputField>();
                GameObject register = Buttons("RegisterButton");
                register.AddComponent<RegisterButton>().InputNameField = name;
                // The pop-up holds Title, Comment and the Evaluation and Later buttons. Each
                // button has a text child named after it, for example LaterText under LaterButton.
                Transform popup = new GameObject("PopUPImage").transform;
                Child("Title", popup).AddComponent<Text>();
                Child("Comment", popup).AddComponent<Text>();
                foreach (string button in new[] { "Evaluation", "Later" })
                {
                    GameObject b = Buttons(button + "Button");
                    b.transform.SetParent(popup, false);
                    Child(button + "Text", b.transform).AddComponent<Text>();
                }
                Script<Result>(scene);
                break;
            case "Ranking":
                // Ranking gets one line under RankingTable, at local y 292, with an Image and four
                // text children.
                Transform line = Child("RankingLine", new GameObject("RankingTable").transform).transform;
                line.localPosition = new Vector3(0f, 292f, 0f);
                line.gameObject.AddComponent<Image>();
                foreach (string text in new[] { "OrderText", "ScoreText", "NameText", "DateText" })
                {
                    Child(text, line).AddComponent<Text>();
                }
                Script<Ranking>(scene);
                break;
            case "TimeOver":
                Script<TimeOver>(scene);
                break;
        }
    }

    private static void Script<T>(string scene) where T : MonoBehaviour, new()
    {
        // The script's object is named after the scene.
        new GameObject(scene).AddComponent<T>();
    }

    private static GameObject Child(string name, Transform parent)
    {
        GameObject child = new GameObject(name);
        // Passing false keeps the child's local position, rotation and scale rather than its world
        // ones.
        child.transform.SetParent(parent, false);
        return child;
    }

    /// <summary>
    /// Each button also gets an Image, which Host's Shown check reads. The last object made is
    /// returned, or null when no names are given.
    /// </summary>
    private static GameObject Buttons(params string[] names)
    {
        GameObject last = null;
        foreach (string name in names)
        {
            last = new GameObject(name);
            last.AddComponent<Button>();
            last.AddComponent<Image>();
        }
        return last;
    }

    /// <summary>The camera in front of the cube looking at it, OriginalCube under RubikCube and the floor below.</summary>
    private static void Cube()
    {
        // The camera sits 30 units back along -z from the origin.
        Camera.main.transform.position = new Vector3(0f, 0f, -30f);
        GameObject cube = new GameObject("RubikCube");
        BoxCollider original = Child("OriginalCube", cube.transform).AddComponent<BoxCollider>();
        // OriginalCube gets a box collider 2.2 units on each side, and Floor gets a flat box 200
        // by 1 by 200. Physics.Raycast can hit both.
        original.size = new Vector3(2.2f, 2.2f, 2.2f);
        Child("RotateCube", cube.transform);
        new GameObject("Floor").AddComponent<BoxCollider>().size = new Vector3(200f, 1f, 200f);
    }
}

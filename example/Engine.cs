/*
 * Runs the game headlessly from console lines. LoadScene rebuilds the scene by reflection from
 * every concrete MonoBehaviour in GameManager's assembly and sends Awake to all components before
 * any Start. Press turns each line into a counter pass or a GameManager call, then sends Update
 * and reloads if a scene was requested. Screen summarises the resulting state as one line.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Engine
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        LoadScene();
        Console.WriteLine(Screen());
        // Stops at the end of input or once Application.Quit has set quitRequested.
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            Console.WriteLine(Press(line));
        }
    }

    public static void LoadScene()
    {
        // Cleared first so that Press does not reload again after this load.
        SceneManager.requestedScene = null;
        Object.scene.Clear();
        foreach (Type type in typeof(GameManager).Assembly.GetTypes().Where(type => type.IsSubclassOf(typeof(MonoBehaviour)) && !type.IsAbstract))
        {
            Make(type);
        }
        // Color is not an Object, so Make leaves colors null and it is filled here.
        Object.FindObjectOfType<LevelTheme>().colors = [Color.white, new Color { r = 1 }, new Color { b = 1 }];
        // Components made for fields are in scene too, so they also get both messages.
        foreach (string message in new[] { "Awake", "Start" })
        {
            Object.scene.ForEach(component => Send(component, message));
        }
    }

    /// <summary>
    /// As a saved scene: the fields the inspector shows are filled, panels and gates hidden.
    /// </summary>
    private static object Make(Type type)
    {
        object made = Activator.CreateInstance(type);
        if (made is not Component component)
        {
            (made as GameObject)?.SetActive(false);
            return made;
        }
        component.gameObject = new GameObject();
        Object.scene.Add(component);
        foreach (FieldInfo field in type.GetFields(Members))
        {
            // GetElementType is null for non-arrays, so a single field uses its own type.
            Type element = field.FieldType.GetElementType() ?? field.FieldType;
            // Public fields count unless marked HideInInspector; private ones count only with
            // SerializeField.
            bool shown = field.IsPublic ? !field.IsDefined(typeof(HideInInspector)) : field.IsDefined(typeof(SerializeField));
            if (shown && element.IsSubclassOf(typeof(Object)))
            {
                // Arrays get three elements: counters, for example, gets three ScoreCounters, each
                // made with three gates of its own.
                Array array = Array.CreateInstance(element, field.FieldType.IsArray ? 3 : 1);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(Make(element), i);
                }
                field.SetValue(made, field.FieldType.IsArray ? array : array.GetValue(0));
            }
        }
        return made;
    }

    public static string Press(string button)
    {
        if (button == "Pass")
        {
            ScoreCounter[] counters = Object.FindObjectOfType<LevelGenerator>().counters;
            // IndexOf gives -1 when there is no last counter, so the first pass hits counters[0];
            // after counters[2] of three, 3 % 3 wraps to 0.
            int next = Array.IndexOf(counters, GameManager.instance.lastCounter) + 1;
            Send(counters[next % counters.Length], "OnTriggerEnter", (Collider)null);
        }
        else if (typeof(GameManager).GetMethod(button, Type.EmptyTypes) is MethodInfo method)
        {
            method.Invoke(GameManager.instance, null);
        }
        else
        {
            return "unknown button: " + button;
        }
        // Update runs after each press and any requested reload runs after it, so Screen shows the
        // new scene.
        Send(GameManager.instance, "Update");
        if (SceneManager.requestedScene != null)
        {
            LoadScene();
        }
        return Screen();
    }

    private static void Send(object target, string message, params object[] args)
    {
        target.GetType().GetMethod(message, Members)?.Invoke(target, args);
    }

    public static string Screen()
    {
        GameManager game = GameManager.instance;
        // Names of public GameManager fields that hold an active GameObject.
        var shown = typeof(GameManager).GetFields().Where(field => field.GetValue(game) is GameObject { activeSelf: true });
        return $"score {game.scoreText.text} | level {game.currentLevelText.text} next {game.nextLevelText.text} | stages "
            + string.Concat(game.stageProgress.Select(stage => stage.color.Equals(game.completedColor) ? "#" : "-"))
            + $" | money {ShopManager.Instance.moneyText.text} | time {Time.timeScale} | shown: {string.Join(" ", shown.Select(field => field.Name))}";
    }
}

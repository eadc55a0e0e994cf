using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps its scene, time and saved preferences in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene with no saved preferences, and builds what the scene holds
/// as the Inspector would set it.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
    }

    protected static T Add<T>(string tag = "Untagged") where T : Component, new() =>
        new GameObject(typeof(T).Name) { tag = tag }.AddComponent<T>();

    protected static GameObject Obj(string tag = "Untagged") => new GameObject(tag) { tag = tag };

    protected static GameObject Prefab(string name, string tag = "Untagged") => Engine.Prefab(new GameObject(name) { tag = tag });

    protected static Text Label(string text = "") => new GameObject("Label").AddComponent<Text>().With(t => t.text = text);

    /// <summary>Something tagged tag touches target's trigger.</summary>
    protected static GameObject Hit(Component target, string tag)
    {
        GameObject other = Obj(tag);
        other.AddComponent<Collider>();
        target.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        return other;
    }

    protected static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    protected static string Scene => SceneManager.GetActiveScene().name;
}

static class Setup
{
    public static T With<T>(this T part, System.Action<T> set)
    {
        set(part);
        return part;
    }
}

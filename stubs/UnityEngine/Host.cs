// Stand-in for Unity, not its API: the host's side, the scene with its frame loop and messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement;

public static class Host
{
    public static readonly List<GameObject> scene = new();
    internal static readonly List<GameObject> destroyed = new();
    static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new();
    static float time;

    public static GameObject Put(string name, Vector3 position = default)
    {
        var obj = new GameObject(name);
        obj.transform.position = position;
        scene.Add(obj);
        return obj;
    }

    public static void Frame(float seconds)
    {
        Time.deltaTime = seconds;
        time += seconds;
        var behaviours = scene.SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToList();
        foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
        {
            behaviour.started = true;
            Call(behaviour, "Start");
        }
        foreach (var behaviour in behaviours) Call(behaviour, "Update");
        var due = waiting.FindAll(step => step.at <= time);
        waiting.RemoveAll(due.Contains);
        foreach (var step in due) Resume(step.owner, step.routine);
        RemoveDestroyed();
    }

    public static void Send(GameObject obj, string message, params object[] args)
    {
        foreach (var component in obj.components.ToList()) Call(component, message, args);
        RemoveDestroyed();
    }

    internal static void Resume(MonoBehaviour owner, IEnumerator routine)
    {
        // A routine that yields anything other than WaitForSeconds throws here, whereas Unity also
        // accepts null and other yield instructions.
        if (scene.Contains(owner.gameObject) && routine.MoveNext())
            waiting.Add((owner, routine, time + ((WaitForSeconds)routine.Current).seconds));
    }

    static void Call(Component component, string message, params object[] args) =>
        component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);

    static void RemoveDestroyed()
    {
        for (var i = 0; i < destroyed.Count; i++)
            if (scene.Remove(destroyed[i]))
                foreach (var component in destroyed[i].components) Call(component, "OnDestroy");
        destroyed.Clear();
    }
}

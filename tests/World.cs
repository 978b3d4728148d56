using System;
using StandIn;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one world shared by every test: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>What many tests build: a fresh scene, objects with one component, children.</summary>
public static class World
{
    /// <summary>Resets the stand-in and builds the active scene; Awake runs after build.</summary>
    public static void Scene(string name, Action build)
    {
        Host.Reset();
        Host.Build(name, build);
    }

    public static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    public static GameObject Child(string name, Component parent, bool active = true)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        child.SetActive(active);
        return child;
    }

    public static Transform Point(float x, float y = 0f, float z = 0f)
    {
        var point = new GameObject("point").transform;
        point.position = new Vector3(x, y, z);
        return point;
    }

    public static Slider Slider(float min, float max)
    {
        Slider slider = Add<Slider>("slider");
        slider.minValue = min;
        slider.maxValue = max;
        return slider;
    }

    /// <summary>A numbered event step that waits, the last of its chain.</summary>
    public static EventStarter Step(string number, float wait = 1f)
    {
        var go = new GameObject(number);
        go.AddComponent<WaitNextEvent>().waitTime = wait;
        EventStarter step = go.AddComponent<EventStarter>();
        step.eventType = EventStarter.eventTypes.wait;
        step.isFinal = true;
        step.eventOrder = new string[3];
        return step;
    }

    public static void Frames(int count, float step = 0.02f)
    {
        for (int i = 0; i < count; i++) Host.Frame(step);
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>What event chains share: the tracker with its AudioSource, the dialogue bar sprites
/// and the overworld dialogue box.</summary>
public static class EventScene
{
    public static Sprite[] Speakers = { new Sprite { name = "a" }, new Sprite { name = "b" } };

    public static EventTracker Tracker()
    {
        EventTracker tracker = World.Add<EventTracker>("tracker");
        tracker.gameObject.AddComponent<AudioSource>();
        dbarSpriteData bars = World.Add<dbarSpriteData>("bars");
        bars.dbarOWSprites = bars.dbarSprites = bars.dbar2D3DSprites = Speakers;
        World.Add<Animator>("dialogBox").gameObject.AddComponent<dialogAnimContOW>();
        return tracker;
    }

    /// <summary>A numbered overworld dialogue step; speaker i says line i, alternating.</summary>
    public static DialogOW OverworldDialog(string number, params string[] lines)
    {
        var go = new GameObject(number);
        DialogOW d = go.AddComponent<DialogOW>();
        d.dialog = lines;
        d.characterIndex = new int[lines.Length];
        for (int i = 0; i < lines.Length; i++) d.characterIndex[i] = i % 2;
        d.text = World.Child("text", d).AddComponent<Text>();
        d.dObj = World.Child("bar", d).transform;
        World.Child("speaker", d.dObj).AddComponent<Image>();
        d.click = new AudioClip { name = "click" };
        EventStarter step = go.AddComponent<EventStarter>();
        step.eventType = EventStarter.eventTypes.dialogOW;
        step.eventOrder = new string[3];
        return d;
    }
}

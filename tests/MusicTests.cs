/*
 * Exercises the music and sound components inside scenes built with the StandIn World and Host
 * helpers, checking the AudioSource's clip, volume and playing state after frames, key taps and
 * trigger messages. Music builds a scene holding an AudioSource with a musicManager on it, and
 * DialogueAt makes an inactive Dialog2D whose index the facts move by hand to stand in for
 * dialogue progress. Both share the static Tracks array, so each assert names the expected clip by
 * its position there. Each fact ends by requiring Host.Exceptions to be empty, so an exception
 * thrown inside a frame fails the test even when every other assert passed.
 */
using StandIn;
using UnityEngine;
using Xunit;

public class MusicTests
{
    /// <summary>
    /// Eleven clips named track0 to track10, all handed to regMusic; the asserts expect a song type
    /// to pick one by position, for example happy gives Tracks[4] and sadness Tracks[9].
    /// </summary>
    static readonly AudioClip[] Tracks = System.Linq.Enumerable.ToArray(
        System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, 11), i => new AudioClip { name = "track" + i }));

    /// <summary>
    /// The optional callback runs inside the same scene-building callback, so whatever it adds or
    /// sets is part of the scene setup rather than applied afterwards; the custom case relies on
    /// this to set startNormalVol.
    /// </summary>
    static musicManager Music(music.songTypes type, System.Action more = null)
    {
        // Read after World.Scene returns, so the test relies on the callback having run by then;
        // otherwise m would still be null.
        musicManager m = null;
        World.Scene("h1", () =>
        {
            m = World.Add<AudioSource>("music").gameObject.AddComponent<musicManager>();
            m.type = type;
            m.regMusic = Tracks;
            more?.Invoke();
        });
        return m;
    }

    /// <summary>A 2D dialogue standing at a line; its scene object is never woken.</summary>
    static Dialog2D DialogueAt(int index)
    {
        var go = new GameObject("dialogue");
        go.SetActive(false);
        Dialog2D d = go.AddComponent<Dialog2D>();
        // The index is the only state the music and sound components read from this dialogue; the
        // tests later assign it directly to simulate the dialogue reaching a line.
        d.index = index;
        return d;
    }

    [Fact]
    public void MusicPlaysItsTypeFadesAndSwapsEvenMidFade()
    {
        // Happy starts Tracks[4] playing at volume 0 and must reach full volume within 30 frames.
        musicManager m = Music(music.songTypes.happy);
        AudioSource aud = m.GetComponent<AudioSource>();
        Assert.Same(Tracks[4], aud.clip);
        Assert.True(aud.isPlaying);
        Assert.Equal(0f, aud.volume);
        World.Frames(30);
        Assert.Equal(1f, aud.volume);
        m.startFout();
        World.Frames(30);
        Assert.Equal(0f, aud.volume);
        // A fade-out started 10 frames into a fade-in must still end at 0, so the later request
        // takes over the running fade.
        m.startFin();
        World.Frames(10);
        m.startFout();
        World.Frames(30);
        Assert.Equal(0f, aud.volume);

        m = Music(music.songTypes.tense);
        aud = m.GetComponent<AudioSource>();
        World.Frames(5);
        // A swap requested 5 frames in, then a fade-in two frames later; after 60 frames the new
        // clip plays at full volume and neither flag is left set.
        m.startSwap(Tracks[1]);
        World.Frames(2);
        m.startFin();
        World.Frames(60);
        Assert.Same(Tracks[1], aud.clip);
        Assert.Equal(1f, aud.volume);
        Assert.False(m.isSwapping || m.isFadingIn);

        // The custom type with startNormalVol assigns no clip and starts at volume 1 without
        // fading.
        m = Music(music.songTypes.custom, () => GameObject.Find("music").GetComponent<musicManager>().startNormalVol = true);
        Assert.Null(m.GetComponent<AudioSource>().clip);
        Assert.Equal(1f, m.GetComponent<AudioSource>().volume);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SongChangesComeFromZonesKeysAndDialogueLines()
    {
        musicManager m = Music(music.songTypes.chat, () =>
        {
            World.Add<trigger_changeMusic>("zone").newSong = Tracks[7];
            World.Add<fadeAudioController>("keys").n = Tracks[8];
        });
        AudioSource aud = m.GetComponent<AudioSource>();
        World.Frames(30);
        var player = World.Add<CapsuleCollider>("player");
        player.tag = "Player";
        // Host.Send delivers OnTriggerEnter with the Player-tagged collider directly, with no
        // physics step; the zone's song must be playing 60 frames later.
        Host.Send(GameObject.Find("zone"), "OnTriggerEnter", player);
        World.Frames(60);
        Assert.Same(Tracks[7], aud.clip);
        // LMB fades out to 0 and RMB fades back to 1, each within 30 frames.
        Host.Tap("LMB");
        World.Frames(30);
        Assert.Equal(0f, aud.volume);
        Host.Tap("RMB");
        World.Frames(30);
        Assert.Equal(1f, aud.volume);
        // G must lead to Tracks[8] within 60 frames.
        Host.Tap("G");
        World.Frames(60);
        Assert.Same(Tracks[8], aud.clip);

        // With isIndependent set, ChangeMusic watches the dialogue: at index 1 no swap starts, and
        // once the index equals intThatChanges (2) the sadness track, Tracks[9], plays.
        Dialog2D d = DialogueAt(1);
        ChangeMusic change = World.Add<ChangeMusic>("change");
        change.isIndependent = true;
        change.ds = d;
        change.intThatChanges = 2;
        change.music = music.songTypes.sadness;
        World.Frames(5);
        Assert.False(m.isSwapping);
        d.index = 2;
        World.Frames(60);
        Assert.Same(Tracks[9], aud.clip);
        // With customSong set, newClip must be playing after a single frame, with no fade.
        ChangeMusic custom = World.Add<ChangeMusic>("custom");
        custom.isIndependent = custom.customSong = true;
        custom.ds = d;
        custom.newClip = Tracks[0];
        Host.Frame();
        Assert.Same(Tracks[0], aud.clip);
        // The fadeOut change type takes volume to 0; startFin then restores it to 1.
        ChangeMusic fade = World.Add<ChangeMusic>("fade");
        fade.isIndependent = true;
        fade.ds = d;
        fade.ch = ChangeMusic.chType.fadeOut;
        World.Frames(30);
        Assert.Equal(0f, aud.volume);
        m.startFin();
        World.Frames(30);
        Assert.Equal(1f, aud.volume);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SoundCuesCutEachOtherAndDialogueLinesPlayTheirSound()
    {
        soundManager sm = null;
        PlaySound line = null, anim = null;
        var sting = new AudioClip { name = "sting" };
        World.Scene("h1", () =>
        {
            sm = World.Add<AudioSource>("sound").gameObject.AddComponent<soundManager>();
            sm.pause = new AudioClip { name = "pause" };
            sm.hStartSting = new AudioClip { name = "start" };
            sm.correctSting = new AudioClip { name = "right" };
            sm.wrongSting = new AudioClip { name = "wrong" };
            line = World.Add<PlaySound>("line");
            line.isIndependent = true;
            line.d2d = DialogueAt(0);
            line.clipIndex = 3;
            line.clipToPlay = sting;
            anim = World.Add<AudioSource>("anim").gameObject.AddComponent<PlaySound>();
            anim.isIndependent = anim.is2dEvnt = true;
            anim.clipToPlay = sting;
        });
        AudioSource aud = sm.GetComponent<AudioSource>();
        // Each call replaces the clip on the single AudioSource, so each cue cuts off the one
        // before, and Host.Sounds must hold all five plays in call order.
        sm.pausePlay();
        Assert.Same(sm.pause, aud.clip);
        sm.playHStartSting();
        Assert.Same(sm.hStartSting, aud.clip);
        Assert.True(aud.isPlaying);
        sm.playPromptSting(true);
        Assert.Same(sm.correctSting, aud.clip);
        sm.playPromptSting(false);
        Assert.Same(sm.wrongSting, aud.clip);
        sm.playCustomSound(sting);
        Assert.Same(sting, aud.clip);
        Assert.Equal(new[] { sm.pause, sm.hStartSting, sm.correctSting, sm.wrongSting, sting }, Host.Sounds);

        // Cleared so only plays from the dialogue step are counted: nothing plays while the index
        // is 0, and moving it to 3 plays the sting exactly once.
        Host.Sounds.Clear();
        World.Frames(3);
        Assert.Empty(Host.Sounds);
        line.d2d.index = 3;
        World.Frames(3);
        Assert.Equal(new[] { sting }, Host.Sounds);
        // playClip on the is2dEvnt PlaySound must add a second entry to Host.Sounds while leaving
        // its own AudioSource silent.
        anim.playClip();
        Assert.Equal(2, Host.Sounds.Count);
        Assert.False(anim.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Host.Exceptions);
    }
}

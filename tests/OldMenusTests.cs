/*
 * Drives the title-screen menus, the hub camera menu, the safehouse character pick, the developer
 * console and the Japanese font swap through the StandIn host. KeyboardMenu builds the title scene
 * used by the first two facts: a META MetaController with the main menu (menuA, three points) and
 * the chapter list (menuB, two points), whose confirm dialogs start inactive. It runs one frame
 * before returning, and the facts then tap keys, advance frames and check selection indices, which
 * menu is active, the fade flags and the loaded scene's name. Static state such as HubMenu.menuInt
 * and Safehouse.isChoosing is read or reset directly, since it outlives any one scene.
 */
using StandIn;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class OldMenusTests
{
    /// <summary>
    /// Creates count child points under parent in list order, each one unit lower than the last (y
    /// = 0, -1, -2, ...).
    /// </summary>
    static Transform[] Points(Component parent, int count)
    {
        var points = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            points[i] = World.Child("p" + i, parent).transform;
            points[i].position = new Vector3(0f, -i, 0f);
        }
        return points;
    }

    /// <summary>The keyboard menu scene: META with the fade, the main menu and the chapter list
    /// with one confirm dialog per chapter.</summary>
    static (menuA, menuB, MetaController) KeyboardMenu()
    {
        menuA a = null;
        menuB b = null;
        MetaController meta = null;
        World.Scene("title", () =>
        {
            meta = World.Add<MetaController>("META");
            meta.BLACK = World.Child("black", meta).transform;
            meta.BLACK.gameObject.AddComponent<Animator>();
            meta.MenuBasic = new[] { World.Child("main", meta), World.Child("chapters", meta) };
            a = meta.MenuBasic[0].AddComponent<menuA>();
            a.LevelName = "h1";
            a.time = 0.1f;
            a.selectPoints = Points(a, 3);
            a.SelectorUI = World.Child("selector", a).transform;
            // The list is created under the chapters menu object rather than directly under META.
            var list = World.Child("MenuB", meta.MenuBasic[1].transform);
            b = list.AddComponent<menuB>();
            b.time = 0.1f;
            b.selectPoints = Points(b, 2);
            b.SelectorUI = World.Child("selectorB", b).transform;
            b.dialogs = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // Dialogs are created inactive, and their levels follow the index: i = 0 gives h1
                // and i = 1 gives h2, so dialogs[i] confirms chapter i + 1.
                DIALOG d = World.Child("dialog" + i, b, false).AddComponent<DIALOG>();
                d.level = "h" + (i + 1);
                d.time = 0.1f;
                d.selectPointsC = Points(d, 2);
                d.selectUI = World.Child("yesNo", d).transform;
                b.dialogs[i] = d.gameObject;
            }
        });
        // One frame so the menus run their start-up before any key is tapped.
        Host.Frame();
        return (a, b, meta);
    }

    [Fact]
    public void KeyboardMainMenuWrapsAndPlaysOpensChaptersOrQuits()
    {
        var (a, b, meta) = KeyboardMenu();
        // W from 0 wraps up to the last point, 2, and S from 2 wraps back to 0; a second S selects
        // 1, which the asserts below show opens the chapter list.
        Host.Tap("W");
        Assert.Equal(2, a.selectINT);
        Host.Tap("S");
        Assert.Equal(0, a.selectINT);
        Host.Tap("S");
        Host.Tap("LMB");
        Assert.True(meta.ANIM1);
        Host.Frame();
        // The fade animator's bool is set one frame after ANIM1, and within 10 frames the main
        // menu has been swapped for the chapter list.
        Assert.True(meta.BLACK.GetComponent<Animator>().GetBool("Animator"));
        World.Frames(10);
        Assert.False(meta.MenuBasic[0].activeSelf);
        Assert.True(meta.MenuBasic[1].activeSelf);

        (a, b, meta) = KeyboardMenu();
        // W from 0 wraps to 2, the entry that quits.
        Host.Tap("W");
        Host.Tap("LMB");
        World.Frames(10);
        Assert.True(Host.QuitCalled);
        (a, b, meta) = KeyboardMenu();
        // LMB at 0 sets ANIM2 and then loads LevelName, h1.
        Host.Tap("LMB");
        Assert.True(meta.ANIM2);
        World.Frames(10);
        Assert.Equal("h1", SceneManager.GetActiveScene().name);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void ChapterListConfirmsThroughItsDialog()
    {
        var (a, b, meta) = KeyboardMenu();
        // Opens the chapter list directly instead of through the main menu's fade.
        meta.ChangeToChapSele();
        // On the chapter list A and D step the index with wrapping: A from 0 gives 1, D from 1
        // gives 0.
        Host.Tap("A");
        Assert.Equal(1, b.selectINT);
        Host.Tap("D");
        Assert.Equal(0, b.selectINT);
        Host.Tap("D");
        // LMB on chapter 1 opens dialogs[1] and hides the list's selector; RMB cancels, clearing
        // isConfirming and hiding the dialog again.
        Host.Tap("LMB");
        Host.Frame();
        Assert.True(b.dialogs[1].activeSelf);
        Assert.False(b.SelectorUI.gameObject.activeSelf);
        Host.Tap("RMB");
        Host.Frame();
        Assert.False(b.isConfirming);
        Assert.False(b.dialogs[1].activeSelf);

        // After reopening the dialog, one D and then LMB confirm it: ANIM2 is set and the dialog's
        // level, h2, loads.
        Host.Tap("LMB");
        Host.Frame();
        Host.Tap("D");
        Host.Tap("LMB");
        Assert.True(meta.ANIM2);
        World.Frames(10);
        Assert.Equal("h2", SceneManager.GetActiveScene().name);

        (a, b, meta) = KeyboardMenu();
        meta.ChangeToChapSele();
        Host.Frame();
        Host.Tap("RMB");
        World.Frames(10);
        Assert.True(meta.MenuBasic[0].activeSelf);
        Assert.False(meta.MenuBasic[1].activeSelf);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void HubMenuStepsWithinItsCameraPoints()
    {
        HubMenu hub = null;
        World.Scene("hub", () =>
        {
            hub = World.Add<HubMenu>("hub");
            hub.camera = World.Child("camera", hub).transform;
            hub.cameraPoints = new[] { World.Point(0f), World.Point(10f), World.Point(20f) };
            hub.maxInt = 2;
            hub.menuDelay = 0.1f;
            hub.camSpeed = 5f;
        });
        // Holding Vertical at 1 for 40 frames must leave menuInt capped at maxInt 2 and the camera
        // past x 15, on its way to the third point at 20.
        Host.SetAxis("Vertical", 1f);
        World.Frames(40);
        // menuInt is read through the type, so it is static state shared by every HubMenu.
        Assert.Equal(2, HubMenu.menuInt);
        Assert.True(hub.camera.position.x > 15f);
        // Reversing the axis steps down within 3 frames and then stops at 0 rather than wrapping.
        Host.SetAxis("Vertical", -1f);
        World.Frames(3);
        Assert.Equal(1, HubMenu.menuInt);
        World.Frames(40);
        Assert.Equal(0, HubMenu.menuInt);
        Assert.Empty(Host.Exceptions);
    }

    [Fact]
    public void SafehouseShowsThePickedCharacterOnceChoosing()
    {
        Safehouse house = null;
        GameObject zone = null;
        World.Scene("safehouse", () =>
        {
            // Cleared during setup because, being static, it would otherwise carry over from an
            // earlier test.
            Safehouse.isChoosing = false;
            house = World.Add<Safehouse>("house");
            house.windowStuff = World.Child("window", house).transform;
            house.loadingUI = World.Child("loading", house).transform;
            house.players = new[] { World.Child("a", house, false), World.Child("b", house, false), World.Child("c", house, false), World.Child("d", house, false) };
            house.index = 2;
            zone = World.Add<SHTriggers>("zone").gameObject;
        });
        // A click before the zone is entered shows no character; after OnTriggerEnter on the
        // SHTriggers zone (the collider sent has no Player tag), a click shows players[index],
        // here 2, and leaves the others hidden.
        Host.Tap("LMB");
        Assert.False(house.players[2].activeSelf);
        Host.Send(zone, "OnTriggerEnter", new GameObject("player").AddComponent<CapsuleCollider>());
        Host.Tap("LMB");
        Assert.True(house.players[2].activeSelf);
        Assert.False(house.players[0].activeSelf);
    }

    [Fact]
    public void DeveloperConsoleLoadsMapsAndQuitQuits()
    {
        commands c = null;
        World.Scene("h1", () =>
        {
            c = World.Add<commands>("commands");
            c.console = World.Child("console", c, false);
        });
        // commands.instance must already refer to c after setup; map hides the console at once,
        // and h3 is the active scene after one frame.
        commands.instance.openConsole(true);
        Assert.True(c.console.activeSelf);
        c.map("h3");
        Assert.False(c.console.activeSelf);
        Host.Frame();
        Assert.Equal("h3", SceneManager.GetActiveScene().name);
        World.Add<QuitFunc>("quit").QUIT();
        Assert.True(Host.QuitCalled);
    }

    [Fact]
    public void JapaneseFontIsSwappedInAtStartForLanguageOne()
    {
        var jp = new Font { name = "jp" };
        Text text = null;
        World.Scene("h1", () =>
        {
            // The pref is set inside setup so it is in place when fontSwap and EventTracker start;
            // language 1 must swap the jp font in after one frame.
            PlayerPrefs.SetInt("lang", 1);
            text = World.Add<Text>("line");
            text.gameObject.AddComponent<fontSwap>().f = jp;
            World.Add<EventTracker>("tracker").gameObject.AddComponent<AudioSource>();
        });
        Host.Frame();
        Assert.Same(jp, text.font);

        // The second scene sets testLang instead of changing the pref and still expects the swap;
        // the third sets language 2 and expects the font to stay null.
        World.Scene("h1", () =>
        {
            text = World.Add<Text>("line");
            text.gameObject.AddComponent<fontSwap>().f = jp;
            World.Add<EventTracker>("tracker").testLang = true;
        });
        Host.Frame();
        Assert.Same(jp, text.font);
        World.Scene("h1", () =>
        {
            PlayerPrefs.SetInt("lang", 2);
            text = World.Add<Text>("line");
            text.gameObject.AddComponent<fontSwap>().f = jp;
            World.Add<EventTracker>("tracker");
        });
        Host.Frame();
        Assert.Null(text.font);
    }
}

// Plays the Unity editor's and player's part: the scenes, with blank art and sound, the frames and the pointer.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Runs the game from standard input. Main registers the two scene builders, loads the menu and
/// runs one 0.02 s frame. It then reads commands such as "wait 2", "level 1" or "drag 3 3" until
/// input ends or "quit" arrives. After each command it runs one more frame and prints a line: the
/// timer text, or "menu" when no active Text exists, followed by the names of the active objects
/// that carry no MonoBehaviour. The scene builders create objects and fill the scripts' private
/// fields by reflection, and the scenes' objects and the clock are held in the static SceneManager
/// and Time that every method here shares.
/// </summary>
public static class Program
{
    public static void Main()
    {
        RegisterScenes();
        SceneManager.LoadScene(0);
        Time.Frame(0.02f);
        string line;
        while ((line = Console.ReadLine()) != null && line != "quit")
        {
            var words = line.Split(' ');
            // TryParse leaves 0 for a missing or unreadable word, so "wait" alone waits no frames
            // and "drag 2" looks for "shade0", which does not exist, so Drag refuses.
            float.TryParse(words.ElementAtOrDefault(1), out var first);
            float.TryParse(words.ElementAtOrDefault(2), out var second);
            if (words[0] == "wait")
            {
                Wait(first);
            }
            else if (!(words[0] == "level" && PressLevel((int)first)) && !(words[0] == "drag" && Drag(Showing("piece" + first), Showing("shade" + second))))
            {
                // Reached for an unknown word, or when PressLevel or Drag refuses; the &&
                // short-circuits mean each is only called for its own command word.
                Console.WriteLine("can't do that here: " + line);
            }
            // This frame lets the objects of a scene that was just loaded get Start before the
            // state is printed.
            Time.Frame(0.02f);
            // the timer and the art that shows: the objects without a script
            var timer = Object.FindObjectOfType<Text>();
            // GetComponent<MonoBehaviour> also matches derived scripts, so any object holding one
            // of the game's scripts is left out of the printed list.
            var art = SceneManager.objects.Where(o => o.activeInHierarchy && o.GetComponent<MonoBehaviour>() == null);
            var clock = timer == null ? "menu" : timer.text + (timer.color == Color.red ? " red" : "");
            Console.WriteLine(string.Join(" | ", art.Select(o => o.name).Prepend(clock)));
        }
    }

    // the build settings: 0 is the menu, 1 the puzzle level
    public static void RegisterScenes()
    {
        SceneManager.scenes[0] = () =>
        {
            AddAudioManager();
            var fader = new GameObject("fader");
            fader.AddComponent<Animator>();
            fader.AddComponent<LevelFader>();
            new GameObject("level button").AddComponent<LevelSelector>();
        };
        SceneManager.scenes[1] = () =>
        {
            AddAudioManager();
            var timer = new GameObject("timer");
            Set(timer.AddComponent<TimerCounter>(), "counterText", timer.AddComponent<Text>());
            // With i / 5, pieces and shades 1 to 5 go under the cat and 6 to 10 under the dog,
            // which starts inactive, so they are hidden along with it.
            var animals = new[] { new GameObject("cat"), Hidden("dog") };
            for (var i = 0; i < 10; i++)
            {
                var shade = new GameObject("shade" + (i + 1), animals[i / 5]).GetComponent<RectTransform>();
                var piece = new GameObject("piece" + (i + 1), animals[i / 5]).GetComponent<RectTransform>();
                shade.gameObject.AddComponent<Drop>();
                piece.gameObject.AddComponent<CanvasGroup>();
                piece.gameObject.AddComponent<Draggable>();
                // Shades sit at x = 100 * i, y = 300: shade 3 is at (200, 300) and 60 wide, while
                // pieces keep their default position (0, 0).
                shade.anchoredPosition = new Vector2(100 * i, 300);
                // each piece is the size of its own shade
                shade.sizeDelta = piece.sizeDelta = new Vector2(40 + 10 * i, 40 + 10 * i);
            }
            var puzzle = new GameObject("puzzle").AddComponent<PuzzleManager>();
            Set(puzzle, "animalsContainer", animals);
            Set(puzzle, "animalsTextObject", new[] { Hidden("cat name"), Hidden("dog name") });
            Set(puzzle, "successPanel", Hidden("success panel"));
            Set(puzzle, "failurePanel", Hidden("failure panel"));
            Set(puzzle, "fireFlies", Hidden("fireflies"));
        };
    }

    // the menu's level button, wired as in the scene
    public static bool PressLevel(int level)
    {
        var button = Object.FindObjectOfType<LevelSelector>();
        if (button == null)
        {
            return false;
        }
        // The click sound, the level name, the fade trigger and then the load, in that order; the
        // test expects "sound: click" to be printed before "fader trigger".
        Object.FindObjectOfType<AudioManager>().PlayClickSound();
        button.SetLvlName(level);
        Object.FindObjectOfType<LevelFader>().StartFading();
        button.LoadScene();
        return true;
    }

    // one drag, in the event system's order; only a piece that blocks raycasts can be pressed
    public static bool Drag(GameObject piece, GameObject shade, Vector2? at = null)
    {
        // A null piece makes the ?. chain give null, which is not true, so the drag is refused
        // just as for a piece whose blocksRaycasts is false.
        if (shade == null || piece?.GetComponent<CanvasGroup>().blocksRaycasts != true)
        {
            return false;
        }
        // Without a given point the piece is let go exactly on the shade's anchored position.
        var pointer = new PointerEventData { position = at ?? shade.GetComponent<RectTransform>().anchoredPosition, pointerDrag = piece, dragging = true };
        var draggable = piece.GetComponent<Draggable>();
        draggable.OnPointerDown(pointer);
        draggable.OnBeginDrag(pointer);
        draggable.OnDrag(pointer);
        shade.GetComponent<Drop>().OnDrop(pointer);
        // OnEndDrag is skipped when a handler has set dragging to false during the drop.
        if (pointer.dragging)
        {
            draggable.OnEndDrag(pointer);
        }
        return true;
    }

    // frames of 0.02 s for the given game time
    public static void Wait(float seconds)
    {
        // Runs seconds * 50 frames, rounded up: 2.1 s gives 105 frames, 1.5 s gives 75, and 0 or
        // less gives none.
        for (var i = 0; i < seconds * 50; i++)
        {
            Time.Frame(0.02f);
        }
    }

    /// <summary>
    /// Gives null for an object that is inactive itself or under an inactive parent, so hidden
    /// panels count as absent.
    /// </summary>
    public static GameObject Showing(string name) =>
        SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

    private static void AddAudioManager()
    {
        // Each scene builds its own audio object; the clip names are what the printed "sound:"
        // lines show.
        var audio = new GameObject("audio").AddComponent<AudioManager>();
        Set(audio, "_clickSound", new AudioClip { name = "click" });
        Set(audio, "_dropPieceSound", new AudioClip { name = "drop piece" });
    }

    private static GameObject Hidden(string name)
    {
        var hidden = new GameObject(name);
        // The object exists but is skipped by Showing and FindObjectOfType until something calls
        // SetActive(true) on it.
        hidden.SetActive(false);
        return hidden;
    }

    // a [SerializeField] field, set as a scene file would
    private static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}

/*
 * Four xUnit tests build the scenes through Program's helpers and check object state and the text
 * written to Console, which Load sends into a StringWriter. Every test loads its scene afresh,
 * which clears the objects left by earlier tests. Parallel runs are turned off because
 * SceneManager, Time and Console are static and shared.
 */
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    private readonly StringWriter _output = new();

    private void Load(int scene)
    {
        System.Console.SetOut(_output);
        RegisterScenes();
        SceneManager.LoadScene(scene);
        Time.Frame(0.02f);
    }

    [Fact]
    public void PieceSnapsOntoItsOwnShadeOnly()
    {
        Load(1);
        GameObject piece = Showing("piece1"), shade = Showing("shade1");
        // let go a little off shade 1, at (0, 300)
        Assert.True(Drag(piece, shade, new Vector2(3, 297)));
        Assert.Equal(new Vector2(0, 300), piece.GetComponent<RectTransform>().anchoredPosition);
        Assert.Equal(1f, piece.GetComponent<CanvasGroup>().alpha);
        // Drag refuses only a null shade or a piece that does not block raycasts, so this shows
        // that the snapped piece stopped blocking them.
        Assert.False(Drag(piece, shade));

        var other = Showing("piece2").GetComponent<CanvasGroup>();
        // Piece 2 is 50 wide and shade 3 is 60 wide, so this drop is on the wrong shade and the
        // piece comes back fully visible and pressable.
        Assert.True(Drag(other.gameObject, Showing("shade3")));
        Assert.Equal((1f, true), (other.alpha, other.blocksRaycasts));
        // Only the first drop printed a sound, so the wrong-shade drop made none.
        Assert.Equal("sound: drop piece\n", _output.ToString());
        // Calling OnBeginDrag on its own shows the look of a piece in hand: half alpha and no
        // raycast blocking.
        other.GetComponent<Draggable>().OnBeginDrag(new PointerEventData());
        Assert.Equal((0.5f, false), (other.alpha, other.blocksRaycasts));
    }

    [Fact]
    public void FivePiecesNameTheAnimalAndTenFinishThePuzzle()
    {
        Load(1);
        // a piece on a shade of another size doesn't count
        Assert.True(Drag(Showing("piece1"), Showing("shade2")));
        PlacePieces(1, 5);
        Assert.NotNull(Showing("cat name"));
        // 105 frames, enough for the cat to be hidden and the dog to appear.
        Wait(2.1f);
        Assert.Null(Showing("cat"));
        Assert.NotNull(Showing("dog"));
        PlacePieces(6, 9);
        Wait(2.1f);
        PlacePieces(10, 10);
        Assert.NotNull(Showing("success panel"));
        Assert.NotNull(Showing("fireflies"));
        var timer = Object.FindObjectOfType<Text>().text;
        // 75 frames; an unchanged text shows that the timer stopped when the puzzle was finished.
        Wait(1.5f);
        // the finished animal stays
        Assert.NotNull(Showing("dog"));
        Assert.Equal(timer, Object.FindObjectOfType<Text>().text);
    }

    [Fact]
    public void TimerTurnsRedUnderAMinuteAndFailsAtZero()
    {
        Load(1);
        var timer = Object.FindObjectOfType<Text>();
        // After the first frame; 29.5 s is 1475 frames later, and each step below checks the text
        // and the red colour at the one-minute boundary.
        Assert.Equal("1 : 29", timer.text);
        Wait(29.5f);
        Assert.Equal(("1 : 0", false), (timer.text, timer.color == Color.red));
        Wait(1);
        Assert.Equal(("0 : 59", true), (timer.text, timer.color == Color.red));
        Assert.Null(Showing("failure panel"));
        Wait(59);
        Assert.Equal("0 : 0", timer.text);
        Assert.NotNull(Showing("failure panel"));
    }

    [Fact]
    public void LevelButtonClicksFadesAndLoadsTheLevel()
    {
        Load(0);
        // Scene 7 is not registered, so LoadScene only logs to standard error and the menu stays,
        // leaving just the click and the trigger on standard output.
        PressLevel(7);
        Assert.Equal("sound: click\nfader trigger: StartFade\n", _output.ToString());
        Assert.NotNull(Object.FindObjectOfType<LevelSelector>());
        PressLevel(1);
        Assert.NotNull(Object.FindObjectOfType<PuzzleManager>());
    }

    private static void PlacePieces(int first, int last)
    {
        for (var i = first; i <= last; i++)
        {
            Assert.True(Drag(Showing("piece" + i), Showing("shade" + i)));
        }
        // One frame after the drops lets the scripts' Update run before the caller checks the
        // result.
        Time.Frame(0.02f);
    }
}

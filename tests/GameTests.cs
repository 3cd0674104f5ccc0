// One test a job of the game, typed into the host's own command handler on the scenes as the host builds them.
// Main Camera looks down on the kitchen: pixel (px, py) is the floor point ((px - 400) / 100, (py - 300) / 100).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance per test, so each test gets its own Host and writer, but static state
/// such as PlayerLoop.objects and ScoreCollector.totalScore carries over, which is why the tests
/// run one at a time.
/// </summary>
public class GameTests
{
    // Press on the knife at x -3.6 and drag it to the cube's x -2.4, 0.1 right of the cube's centre.
    static readonly string[] CutCube = { "scene FryingPanScene2", "frames 1", "mouse 40 450", "frames 1", "down 0", "frames 1", "mouse 160 450", "frames 3", "up 0", "frames 1" };

    readonly StringWriter output = new StringWriter();
    readonly Host host;

    public GameTests()
    {
        host = new Host(output);
    }

    /// <summary>
    /// The writer is emptied first, so the returned text holds only what these commands printed.
    /// </summary>
    string Run(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
            host.Run(command);
        return output.ToString();
    }

    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// Ordered by world x, so index 0 is the leftmost piece.
    /// </summary>
    static List<Transform> Pieces(string tag) => PlayerLoop.objects.Where(o => o.tag == tag).Select(o => o.transform).OrderBy(t => t.position.x).ToList();

    [Fact]
    public void ScenesGoFromIntroThroughStoryAndKitchenToFinalAndBack()
    {
        Assert.Contains("scene Story", Run("scene Intro", "click StartButton loadScene", "frames 1"));
        Text story = Find("StoryText").GetComponent<Text>();
        Run("frames 60");
        // Assert.StartsWith takes the expected start first, so this checks that the shown text is
        // a prefix of the 23-character line; a length of at most 22 means it is still being typed
        // out after 60 frames.
        Assert.InRange(story.text.Length, 1, 22);
        Assert.StartsWith(story.text, "A customer waits. Cook!");
        Run("frames 200");
        Assert.Equal("A customer waits. Cook!", story.text);
        Assert.Contains("scene FryingPanScene2", Run("down 0", "up 0", "frames 1"));

        // Set by hand before Final loads, so the test can see that the scene shows the total and
        // frees the cursor.
        ScoreCollector.totalScore = 7;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Run("scene Final", "frames 1");
        Assert.Equal("7", Find("FinalScore").GetComponent<Text>().text);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.Contains("scene Intro", Run("click PlayAgainButton loadScene", "frames 1"));
        Assert.Equal(0, ScoreCollector.totalScore);
        Assert.StartsWith("error: no method", Run("click StartButton nothing"));
    }

    [Fact]
    public void KnifeFollowsTheMouseWithZHeldSoundsOnceAndGoesBackOnRelease()
    {
        // Pixel (40, 450) is floor point (-3.6, 1.5), where the knife is pressed.
        Run("scene FryingPanScene2", "frames 1", "mouse 40 450", "frames 1", "down 0", "frames 1");
        string dragged = Run("mouse 60 480", "frames 3");
        Transform knife = Find("Knife").transform;
        // Pixel (60, 480) is floor point (-3.4, 1.8): the knife takes x -3.4 but keeps z at 1.5.
        Assert.True(knife.position == new Vector3(-3.4f, 0.5f, 1.5f));
        Assert.Contains("sound knifeSFX from CuttingManager\n", dragged);
        Assert.DoesNotContain("knifeSFX", Run("mouse 80 450", "frames 2"));
        Run("up 0", "frames 1");
        Assert.True(knife.position == new Vector3(-3.6f, 0.5f, 1.5f));
    }

    [Fact]
    public void KnifeAcrossTheCubeCutsItInTwoAtTheKnifeAsCubeCutWorksItOut()
    {
        string cut = Run(CutCube);
        Assert.DoesNotContain("(x", cut.Split('\n').Single(line => line.StartsWith("sound chop")));
        Assert.Null(Find("CubeVeggie"));
        List<Transform> slices = Pieces("Cuttable");
        Assert.Equal(2, slices.Count);
        // Taking localScale.x as width, the left slice spans -3.0 to -2.4 (centre -2.7, width 0.6)
        // and the right spans -2.4 to -2.0 (centre -2.2, width 0.4): a one-wide cube cut at the
        // knife's x of -2.4.
        Assert.Equal(-2.7f, slices[0].position.x, 4);
        Assert.Equal(0.6f, slices[0].localScale.x, 4);
        Assert.Equal(-2.2f, slices[1].position.x, 4);
        Assert.Equal(0.4f, slices[1].localScale.x, 4);
        Assert.All(slices, s => Assert.Same(Find("Grabber").transform, s.GetComponent<DragObjectWithMouse>().grabber));

        // A cut at or past the half-width is refused and the slice stays whole.
        Assert.False(CubeCut.Cut(slices[1], new Vector3(-2.0f, 0, 0)));
        // -2.0 lies 0.2 from the slice's centre -2.2, exactly its half-width, so Cut returned
        // false, and a frame later there are still two pieces.
        Run("frames 1");
        Assert.Equal(2, Pieces("Cuttable").Count);
    }

    [Fact]
    public void KnifeAcrossTheCylinderCutsItAlongItsLocalYWithSlicesAtTheOldEnds()
    {
        // Pixel 375 puts the knife at x (375 - 400) / 100 = -0.25, over the cylinder.
        string cut = Run("scene FryingPanScene2", "frames 1", "mouse 40 450", "frames 1", "down 0", "frames 1", "mouse 375 450", "frames 3", "up 0", "frames 1");
        Assert.Contains("sound chop", cut);
        // The cylinder lies along X at -0.5 with Y scale 1, so CylinderCut takes its ends at -1 and 0.
        List<Transform> slices = Pieces("CuttableCylinder");
        Assert.Equal(2, slices.Count);
        // The cut at -0.25 lies 0.75 from the end at -1 and 0.25 from the end at 0, which are the
        // asserted Y scales; each slice sits at an old end, not at the middle of its part.
        Assert.Equal(-1f, slices[0].position.x, 4);
        Assert.Equal(0.75f, slices[0].localScale.y, 4);
        Assert.Equal(0f, slices[1].position.x, 4);
        Assert.Equal(0.25f, slices[1].localScale.y, 4);
        Assert.All(slices, s =>
        {
            Assert.Equal(90f, s.eulerAngles.z, 3);
            Assert.False(s.GetComponent<CapsuleCollider>().enabled);
            Assert.NotNull(s.GetComponent<BoxCollider>());
        });
    }

    [Fact]
    public void PressedPieceRidesTheGrabberUntilReleaseAndAFreeVeggieFollowsTheMouse()
    {
        // Pixel (150, 450) is floor point (-2.5, 1.5), over the cube, which the press parents to
        // the Grabber.
        Run("scene FryingPanScene2", "mouse 150 450", "frames 2", "down 0", "frames 1");
        Transform cube = Find("CubeVeggie").transform;
        Assert.Same(Find("Grabber").transform, cube.parent);
        Run("mouse 250 350", "frames 2");
        // Pixel (250, 350) is floor point (-1.5, 0.5); the cube follows to x -1.5, z 0.5.
        Assert.True(cube.position == new Vector3(-1.5f, 0.5f, 0.5f));
        Run("up 0", "frames 1");
        Assert.Null(cube.parent);
        Assert.True(cube.GetComponent<Rigidbody>().useGravity);

        // The free Veggie is pressed at floor point (1.5, 1.5) and dragged to (2, 0.8), where it
        // ends.
        Run("mouse 550 450", "frames 1", "down 0", "frames 1", "mouse 600 380", "frames 2", "up 0", "frames 1");
        Assert.True(Find("Veggie").transform.position == new Vector3(2, 0.5f, 0.8f));
    }

    [Fact]
    public void SliceCarriedIntoTheScoreBoxIsCountedAndShownAndAnythingElseIsJustDestroyed()
    {
        Run(CutCube);
        // Pixel x 180 is -2.2, the right slice's centre; it is carried to floor point (-2.5,
        // -1.5).
        Run("mouse 180 450", "frames 1", "down 0", "frames 1", "mouse 150 150", "frames 2", "up 0", "frames 1");
        Assert.Single(Pieces("Cuttable"));
        Assert.Equal(1, CuttingManager.cm.GetScoreCubeVeggie());
        Assert.Equal("Cube Slices Taken: 1", Find("CubeSlicesLabel").GetComponent<Text>().text);
        Assert.Equal("Cylinder Slices Taken: 0", Find("CylinderSlicesLabel").GetComponent<Text>().text);

        // The whole Veggie taken to the same spot is destroyed and adds to neither count.
        Run("mouse 550 450", "frames 1", "down 0", "frames 1", "mouse 150 150", "frames 2", "up 0", "frames 1");
        Assert.Null(Find("Veggie"));
        Assert.Equal(1, CuttingManager.cm.GetScoreCubeVeggie());
        Assert.Equal(0, CuttingManager.cm.GetScoreCylinderVeggie());
    }

    [Fact]
    public void PattyOnTheActivePanCooksTheSideItRestsOnAfterFiveSeconds()
    {
        Run("scene FryingPanScene2", "frames 240");
        PanFoodController patty = Find("Patty").GetComponent<PanFoodController>();
        FryingPanController pan = Find("FryingPan").GetComponent<FryingPanController>();
        AudioSource sizzle = pan.GetComponent<AudioSource>();
        Assert.Equal(0, patty.getCookedSides());
        Assert.Equal(0.8f, sizzle.volume);
        Assert.Contains("cooked 0", Run("frames 20"));
        Assert.Equal(1, patty.getCookedSides());

        // Turned over, its top face rests on the pan and is the one that cooks.
        Run("place Patty 2.2 0.63 -1.2 180 0 0", "frames 1");
        Assert.Equal(1, patty.activeSide);

        float panHeight = pan.transform.position.y;
        // A "down 1", "up 1" click lifts the pan and gives the patty upward speed; the same click
        // a frame later leaves that speed as it was.
        Run("down 1", "up 1", "frames 1");
        Assert.True(pan.transform.position.y > panHeight + 0.1f);
        Assert.True(patty.body.velocity.y > 0);
        float pushed = patty.body.velocity.y;
        Run("down 1", "up 1", "frames 1");
        Assert.Equal(pushed, patty.body.velocity.y);

        // A click at floor point (0, 0) turns the pan off: 300 frames later no further side has
        // cooked and the sizzle is quieter.
        Run("mouse 400 300", "down 0", "up 0", "frames 300");
        Assert.False(pan.active);
        Assert.Equal(1, patty.getCookedSides());
        Assert.Equal(0.15f, sizzle.volume);

        // Pressing at floor point (1.6, -1.2) turns the pan back on.
        Run("mouse 560 180", "frames 1", "down 0", "frames 1");
        Assert.True(pan.active);
        Assert.Equal(0.35f, sizzle.volume);
        Run("up 0", "frames 1");
    }

    [Fact]
    public void OnThePlateAVeggieScoresOneAndThePattyTwoACookedSideAndNeitherCanBeTakenBack()
    {
        Run("scene FryingPanScene2", "frames 260", "mouse 400 300", "down 0", "up 0", "frames 1");
        ScoreCollector plate = Find("Plate").GetComponent<ScoreCollector>();
        // The cube is dragged from (-2.5, 1.5) to floor point (0, -1.5), onto the plate.
        Run("mouse 150 450", "frames 1", "down 0", "frames 1", "mouse 400 150", "frames 2", "up 0", "frames 1");
        Assert.Equal(1, plate.vegetableScore);
        Run("down 0", "frames 1");
        Assert.Null(Find("CubeVeggie").transform.parent);
        Run("up 0", "frames 1");

        // Pixel (620, 180) is floor point (2.2, -1.2); the patty is not parented to the Grabber
        // there, yet after the drag the plate counts its one cooked side as 2, and the total is 1
        // + 2 = 3.
        Run("mouse 620 180", "frames 1", "down 0", "frames 1", "mouse 400 150", "frames 2");
        Assert.Null(Find("Patty").transform.parent);
        Run("up 0", "frames 1");
        Assert.Equal(2, plate.meatScore);
        Assert.Equal(3, ScoreCollector.totalScore);
    }

    [Fact]
    public void EInsideAStationCameraTriggerSwitchesToItAndBack()
    {
        Assert.DoesNotContain("Switched", Run("scene FryingPanScene2", "frames 1", "key E", "frames 1"));
        Assert.Equal("Main Camera", Camera.main.name);
        // Standing at (-2, 10, 0) puts the player inside the trigger that switches to
        // CuttingCamera.
        Assert.Contains("Switched", Run("place Player -2 10 0", "frames 1", "key E", "frames 1"));
        Assert.Equal("CuttingCamera", Camera.main.name);
        Assert.Contains("Switched Back", Run("key E", "frames 1"));
        Assert.Equal("Main Camera", Camera.main.name);
        Assert.DoesNotContain("Switched", Run("place Player 0 10 3.5", "frames 1", "key E", "frames 1"));
        // Walking out while switched still lets E switch back, and the station camera is then off.
        Run("place Player -2 10 0", "frames 1", "key E", "frames 1", "place Player 0 10 3.5", "frames 1");
        Assert.Contains("Switched Back", Run("key E", "frames 1"));
        Assert.False(Find("CuttingCamera").GetComponent<Camera>().enabled);
        Assert.StartsWith("error: no object", Run("place Nobody 0 0 0"));
        Assert.StartsWith("error: unknown command", Run("fly"));
    }

    [Fact]
    public void CustomerSaysARemarkWithTheTalkingAnimationAndItClearsAfterWaitTime()
    {
        string said = Run("scene FryingPanScene2", "frames 1");
        Text dialog = Find("Customer").GetComponent<Text>();
        // Any of the three remarks is accepted, since which one is shown is not fixed.
        Assert.Contains(dialog.text, new[] { "Smells Good!", "Looks Tasty", "Wow! Amazing" });
        Assert.Contains("animation ArmatureAnime|TalkingAction on Customer", said);
        // The remark is still shown after 96 frames and cleared by 106.
        Run("frames 95");
        Assert.NotEqual("", dialog.text);
        Run("frames 10");
        Assert.Equal("", dialog.text);
    }
}

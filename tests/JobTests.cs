/*
 * Checks the scene from Scene.Load through the stub engine: JSON loading, the labelled grid,
 * slider scrubbing, playback, quitting, drag spin, wheel zoom and label facing. xUnit makes a new
 * instance per test, so the field initializer gives each test a freshly loaded cubes.json scene.
 * Input, Camera.main and the quitting handlers are static, though, and outlive a single test.
 */
using UnityEngine;
using Xunit;

public class JobTests
{
    private readonly SpawnManager spawn = Scene.Load("cubes.json");

    [Fact]
    public void LoadsIterations() {
        // The stub puts streamingAssetsPath under the test run's base directory;
        // Enumerable.Range(7, 125) writes 7 through 131, so element 124 is 131.
        File.WriteAllText(Application.streamingAssetsPath + "/other.json",
            "{\"cube\":[{\"sequence\":[" + string.Join(",", Enumerable.Range(7, 125)) + "],\"score\":42}]}");
        // Load broadcasts Awake and Start, so the reader has already parsed the file when Load
        // returns.
        var cube = Assert.Single(Scene.Load("other.json").jsonReader.myCubeList.cube);
        Assert.Equal((42, 131), (cube.score, cube.sequence[124]));
        Assert.Throws<FileNotFoundException>(() => Scene.Load("missing.json"));
    }

    [Fact]
    public void SpawnsLabelledGrid() {
        var cube = spawn.parent.GetChild(38);
        Assert.Equal("(-1.00, 0.00, 1.00)", cube.position.ToString());
        Assert.Equal("39", Scene.Text(spawn, 38));
    }

    [Fact]
    public void ScrubsIterations() {
        spawn.mainSlider.value = 0.9f;
        Assert.Equal(0, spawn.iteration);
        spawn.mainSlider.value = 1;
        Assert.Equal(("Iteration: 1", "Score: 95", "125"), (spawn.iterationText.text, spawn.scoreText.text, Scene.Text(spawn, 0)));
    }

    [Fact]
    public void PlaysBackToLastIteration() {
        spawn.ChangePlaySpeed(0.025f);
        spawn.Play();
        Scene.Frame();
        Assert.Equal(0.5f, spawn.mainSlider.value, 3);
        Scene.Frame();
        Scene.Frame();
        Assert.Equal("1", Scene.Text(spawn, 124));
        spawn.Pause();
        spawn.mainSlider.value = 0;
        Scene.Frame();
        Assert.Equal(0, spawn.mainSlider.value);
    }

    [Fact]
    public void Quits() {
        var quit = false;
        Application.quitting += () => quit = true;
        spawn.Quit();
        Assert.True(quit);
    }

    [Fact]
    public void DragSpinsGridUntilRelease() {
        (Input.axes["Mouse X"], Input.axes["Mouse Y"]) = (1, 2);
        // Scene.Frame clears Input after each frame, so these drag axes apply only to the first
        // frame below.
        spawn.parent.gameObject.BroadcastMessage("OnMouseDrag");
        Scene.Frame();
        Input.buttonsUp.Add(0);
        Scene.Frame();
        Input.axes["Mouse X"] = 1;
        Scene.Frame();
        Assert.Equal("(0.24, -0.12, 0.00)", spawn.parent.GetComponent<Rigidbody>().angularVelocity.ToString());
    }

    [Fact]
    public void WheelZooms() {
        Input.axes["Mouse ScrollWheel"] = 0.5f;
        // The wheel value is cleared after this first frame, so the second runs with no scroll
        // input.
        Scene.Frame();
        Scene.Frame();
        Assert.Equal(-5, Camera.main.transform.position.z);
    }

    [Fact]
    public void LabelsFaceCamera() {
        Scene.Frame();
        Assert.Equal("(0.24, 0.24, -0.94)", Scene.Label(spawn, 0).forward.ToString());
    }
}

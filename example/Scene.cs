/*
 * Builds by hand the object tree a Unity scene would hold, wires the SpawnManager's references
 * into it and then drives it as the engine would. Load creates each object under one root, then
 * broadcasts Awake to the whole tree before any Start. Frame runs FixedUpdate, then Update, then
 * clears the input, so a value put in Input lasts one frame. Main reads one command per line from
 * standard input, applies it, runs a frame and prints the resulting state.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

// The Unity editor's part: the scene, the frames and the input.
public static class Scene
{
    private static GameObject root;

    public static SpawnManager Load(string jsonName) {
        root = new GameObject("Scene");
        var camera = Add("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Camera.main = camera.AddComponent<Camera>();
        camera.AddComponent<ScrollZoom>();
        var spawn = Add("SpawnManager").AddComponent<SpawnManager>();
        spawn.jsonReader = Add("JSONReader").AddComponent<JSONReader>();
        spawn.jsonReader.jsonName = jsonName;
        spawn.parent = Add("Sequence").AddComponent<Rigidbody>().transform;
        spawn.parent.gameObject.AddComponent<Rotator>();
        // Left without a parent, so the broadcasts from root never reach the prefab itself; its
        // Label child holds a Number child, the path Label and Text walk from each of _instances.
        spawn.cubePrefab = new GameObject("Cube"); // a prefab, outside the scene
        var label = Add("Label", spawn.cubePrefab);
        label.AddComponent<FaceCamera>();
        Add("Number", label).AddComponent<TMP_Text>().gameObject.AddComponent<NumberManager>();
        spawn.spawnPoint = Add("SpawnPoint").transform;
        spawn.mainSlider = Add("Slider").AddComponent<Slider>();
        spawn.iterationText = Add("IterationText").AddComponent<TMP_Text>();
        spawn.scoreText = Add("ScoreText").AddComponent<TMP_Text>();
        root.BroadcastMessage("Awake");
        root.BroadcastMessage("Start");
        return spawn;
    }

    private static GameObject Add(string name, GameObject parent = null) {
        var added = new GameObject(name);
        added.transform.SetParent((parent ?? root).transform);
        return added;
    }

    public static void Frame() {
        root.BroadcastMessage("FixedUpdate");
        root.BroadcastMessage("Update");
        Input.axes.Clear();
        Input.buttonsUp.Clear();
    }

    public static Transform Label(SpawnManager spawn, int index) => spawn._instances[index].transform.GetChild(0);
    public static string Text(SpawnManager spawn, int index) => Label(spawn, index).GetChild(0).GetComponent<TMP_Text>().text;

    private static void Main(string[] args) {
        var spawn = Load(args.Length > 0 ? args[0] : "cubes.json");
        var grid = spawn.parent.gameObject;
        // Application.Quit only raises quitting in the stub, so this handler is what ends the
        // process on the quit command.
        Application.quitting += () => Environment.Exit(0);
        string line;
        while ((line = Console.ReadLine()) != null) {
            var w = line.Split(' ');
            float N(int i) => float.Parse(w[i]);
            switch (w[0]) {
                case "play": spawn.Play(); break;
                case "pause": spawn.Pause(); break;
                case "speed": spawn.ChangePlaySpeed(N(1)); break;
                case "slide": spawn.mainSlider.value = N(1); break;
                // Sets both mouse axes for this frame and calls OnMouseDrag on the Sequence object
                // and its children, as a drag over it would.
                case "drag": (Input.axes["Mouse X"], Input.axes["Mouse Y"]) = (N(1), N(2)); grid.BroadcastMessage("OnMouseDrag"); break;
                case "release": Input.buttonsUp.Add(0); break;
                case "scroll": Input.axes["Mouse ScrollWheel"] = N(1); break;
                case "quit": spawn.Quit(); break;
            }
            // Every line, even an empty or unknown command, advances exactly one frame.
            Frame();
            // Text(spawn, 124) needs at least 125 spawned instances, or the lookup throws.
            Console.WriteLine($"{spawn.iterationText.text}, {spawn.scoreText.text}, labels {Text(spawn, 0)}..{Text(spawn, 124)}, camera "
                + $"{Camera.main.transform.position}, spin {grid.GetComponent<Rigidbody>().angularVelocity}, facing {Label(spawn, 0).forward}");
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class SpawnManager : MonoBehaviour
{
    private const int SIZE = 5; // cubes per side of the grid

    public List<GameObject> _instances = new List<GameObject>();

    public GameObject cubePrefab; // reference 5x5x5 Prefab
    public bool pause = true; // bool to determine if playback is paused
    public float playSpeed = 1f; // adjust playback speed (1x, 2x, 4x)
    public Transform spawnPoint; // reference spawnPoint Prefab
    public Transform parent; // reference Sequence Prefab
    public JSONReader jsonReader; // reference JSONReader script
    private TMP_Text text; // variable to store dynamic text
    public TMP_Text iterationText; // reference iterationText
    public TMP_Text scoreText; // reference scoreText
    public int iteration; // int to record iteration
    public UnityEngine.UI.Slider mainSlider; // reference mainSlider

    void Start() 
    {
        // Adjust mainSlider properties
        mainSlider.value = 0;
        // One slider step per iteration, so the slider's last value is the last cube entry.
        mainSlider.maxValue = jsonReader.myCubeList.cube.Length - 1;
        mainSlider.onValueChanged.AddListener( (v) => {
            ValueChangeCheck();
        });

        // Loop 125 times to spawn 125 Cube Prefabs
        for (int i = 0; i < SIZE; i++) {
            for (int j = 0; j < SIZE; j++) {
                for (int k = 0; k < SIZE; k++) {
                    // Subtracting 2 centres the 5-wide grid on the origin, giving coordinates -2
                    // to 2.
                    var instance = Instantiate(cubePrefab, new Vector3(i-2, j-2, k-2), spawnPoint.rotation, parent);
                    // The order of i, j, k sets the list index as i*25 + j*5 + k, which must match
                    // the order of sequence.
                    _instances.Add(instance);
                }
            }
        }
        
        UpdateText(iteration);
    }

    void UpdateText(int iteration) {
        // Update the text values of the Cube Prefabs to match the JSON sequence
        for (int i = 0; i < SIZE*SIZE*SIZE; i++) {
            // Assumes the prefab keeps the label two children down, under its first child.
            text = _instances[i].transform.GetChild(0).gameObject.transform.GetChild(0).gameObject.GetComponent<TMP_Text>();
            // Each sequence needs at least 125 values, or indexing throws.
            text.text = jsonReader.myCubeList.cube[iteration].sequence[i].ToString();
        }
    }

    void Update()
    {
        if (pause == false) {
            // At 1x speed this adds about 1000 steps per second; the slider clamps the value at
            // maxValue.
            mainSlider.value += playSpeed * 1000 * Time.deltaTime;
        }
    }

    void ValueChangeCheck()
    {
        // The cast truncates the fractional slider values that playback produces.
        iteration = (int) mainSlider.value;
        iterationText.text = "Iteration: " + iteration;
        scoreText.text = "Score: " + jsonReader.myCubeList.cube[iteration].score;
        UpdateText(iteration);
    }

    // Adjust playback speed
    public void Pause() {
        pause = true;
    }
    public void Play() {
        pause = false;
    }
    public void ChangePlaySpeed(float speed) {
        playSpeed = speed;
    }
    public void Quit() {
        Application.Quit();
    }
}

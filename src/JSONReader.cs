using System.IO; // need to import this to read .json file.
using UnityEngine;

public class JSONReader : MonoBehaviour
{
    public CubeList myCubeList = new CubeList(); // create a cubelist object

    public string jsonName; // reference the .json filename

    void Awake() {
        // Reads the file at load time from StreamingAssets; a missing jsonName or file throws
        // here.
        string jsonContents = File.ReadAllText(Application.streamingAssetsPath + "/" + jsonName); // converts .json into a string
        // Field names must match the JSON keys exactly, as JsonUtility maps by name.
        myCubeList = JsonUtility.FromJson<CubeList>(jsonContents); // deserializes the string
    }

    [System.Serializable]
    public class Cube
    {
        public int[] sequence;
        public int score;
    }

    [System.Serializable]
    public class CubeList
    {
        /// <summary>
        /// Each entry is one iteration, holding 125 grid values and its score.
        /// </summary>
        public Cube[] cube; // nested inside .json file is an array of cubes
    }
}

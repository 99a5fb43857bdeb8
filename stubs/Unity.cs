// A plain stand-in for the Unity engine, its UI and TextMeshPro: only what src/ and the example call.
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
public class SerializeField : Attribute
{
}

public struct Vector3
{
    public float x, y, z;
    public static readonly Vector3 right = new Vector3(1, 0, 0), down = new Vector3(0, -1, 0);

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
}

public struct Quaternion
{
}

public class Object
{
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent) {
        var copy = original.Copy(position - original.transform.position);
        copy.transform.rotation = rotation;
        copy.transform.SetParent(parent);
        return copy;
    }
}

public class GameObject : Object
{
    public Transform transform;
    private readonly List<Component> components = new List<Component>();

    /// <summary>
    /// The name is dropped in this stub, unlike Unity, which keeps it as the object's name.
    /// </summary>
    public GameObject(string name) => transform = AddComponent<Transform>();

    public T AddComponent<T>() where T : Component, new() => Attach(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    private T Attach<T>(T component) where T : Component {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public void BroadcastMessage(string methodName) {
        foreach (var c in components) {
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
        foreach (var child in transform.children) {
            child.gameObject.BroadcastMessage(methodName);
        }
    }

    // Copies with the components and children, moved by shift.
    internal GameObject Copy(Vector3 shift) {
        var copy = new GameObject(null);
        copy.transform.position = transform.position + shift;
        foreach (var c in components.Where(c => c != transform)) {
            copy.Attach(c.Clone());
        }
        foreach (var child in transform.children) {
            child.gameObject.Copy(shift).transform.SetParent(copy.transform);
        }
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal Component Clone() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position, forward;
    public Quaternion rotation;
    internal readonly List<Transform> children = new List<Transform>();

    public Transform GetChild(int index) => children[index];

    /// <summary>
    /// This stub only appends to the new parent's children, unlike Unity, which also removes the
    /// transform from its old parent and takes null to unparent.
    /// </summary>
    public void SetParent(Transform parent) => parent.children.Add(this);

    public void LookAt(Transform target) {
        var d = target.position - position;
        forward = d * (1 / MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z));
    }
}

public class Camera : Component
{
    public static Camera main;
}

public class Rigidbody : Component
{
    public Vector3 angularVelocity;

    // Unit inertia and no solver.
    public void AddTorque(Vector3 torque) => angularVelocity += torque * Time.fixedDeltaTime;
}

public static class Input
{
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static readonly HashSet<int> buttonsUp = new HashSet<int>();

    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.02 seconds in this stub, unlike Unity, where deltaTime is measured each frame.
    /// </summary>
    public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
}

public static class Application
{
    public static event Action quitting;
    public static string streamingAssetsPath => AppContext.BaseDirectory + "StreamingAssets";

    /// <summary>
    /// This stub only raises quitting, unlike Unity, which also closes the player outside the
    /// editor.
    /// </summary>
    public static void Quit() => quitting?.Invoke();
}

public static class JsonUtility
{
    public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
}
}

namespace UnityEngine.UI
{
public class Slider : MonoBehaviour
{
    public float minValue, maxValue = 1;
    public SliderEvent onValueChanged = new SliderEvent();
    private float current;

    public float value {
        get => current;
        set {
            value = Math.Clamp(value, minValue, maxValue);
            if (value != current) {
                onValueChanged.listeners?.Invoke(current = value);
            }
        }
    }

    public class SliderEvent
    {
        internal Action<float> listeners;

        public void AddListener(Action<float> call) => listeners += call;
    }
}
}

namespace TMPro
{
public class TMP_Text : UnityEngine.MonoBehaviour
{
    public string text;
}
}

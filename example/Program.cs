// Plays the engine's part for the scripts in src/ and no more: builds the scene in code, runs Awake
// then Start of every behaviour, then one frame (Update) per line of standard input, where a KeyCode
// name (case ignored) is that key going down. It prints the state after Start and after each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        List<MonoBehaviour> behaviours = StartScene();
        Console.WriteLine(State(behaviours));
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Frame(behaviours, line);
            Console.WriteLine(State(behaviours));
        }
    }

    // Two bots, three starting areas (rectangles in x and z, corners in order around, not all at one
    // height), the triball prefab and two cameras, joined as the editor joins them, KeyManager first.
    public static List<MonoBehaviour> StartScene()
    {
        AreaManager areaManager = new AreaManager();
        for (float x = -1.75f; x < 1f; x += 1.25f)
        {
            areaManager.AddPointSet(new List<GameObject> { Corner(x, 0f, 0.5f), Corner(x + 1f, 0.1f, 0.5f), Corner(x + 1f, 0.2f, 1.5f), Corner(x, 0.1f, 1.5f) });
        }
        // As the engine's serializer sets a [SerializeField] field.
        typeof(AreaManager).GetField("bots", Members).SetValue(areaManager, new List<GameObject> { new GameObject("Bot 1"), new GameObject("Bot 2") });
        GameObject triBall = new GameObject("Triball"), topCam = new GameObject("Top Camera");
        triBall.SetActive(false); // a prefab is not drawn
        topCam.SetActive(false);
        TriballSpawner triballSpawner = new TriballSpawner { triBall = triBall };
        CameraManager cameraManager = new CameraManager { driverCam = new GameObject("Driver Camera"), topCam = topCam };
        List<MonoBehaviour> behaviours = new List<MonoBehaviour>
        {
            new KeyManager { areaManager = areaManager, triballSpawner = triballSpawner, cameraManager = cameraManager },
            areaManager, triballSpawner, cameraManager
        };
        Run(behaviours, "Awake");
        Run(behaviours, "Start");
        return behaviours;
    }

    static GameObject Corner(float x, float y, float z)
    {
        GameObject corner = new GameObject("Corner");
        corner.transform.position = new Vector3(x, y, z);
        return corner;
    }

    static void Run(List<MonoBehaviour> behaviours, string message)
    {
        foreach (MonoBehaviour behaviour in behaviours)
        {
            behaviour.GetType().GetMethod(message, Members)?.Invoke(behaviour, null);
        }
    }

    public static void Frame(List<MonoBehaviour> behaviours, string line)
    {
        string key = Array.Find(Enum.GetNames<KeyCode>(), name => name.Equals(line, StringComparison.OrdinalIgnoreCase));
        Input.keyDownThisFrame = key == null ? null : Enum.Parse<KeyCode>(key);
        Run(behaviours, "Update");
    }

    // A behaviour's private list: AreaManager's bots or TriballSpawner's spawnedTriBalls.
    public static List<GameObject> Objects<T>(List<MonoBehaviour> behaviours, string field)
    {
        return (List<GameObject>)typeof(T).GetField(field, Members).GetValue(behaviours.OfType<T>().Single());
    }

    public static string State(List<MonoBehaviour> behaviours)
    {
        CameraManager cameraManager = behaviours.OfType<CameraManager>().Single();
        string state = "camera shown: " + string.Join(", ", new[] { cameraManager.driverCam, cameraManager.topCam }.Where(cam => cam.activeSelf).Select(cam => cam.name));
        foreach (GameObject bot in Objects<AreaManager>(behaviours, "bots"))
        {
            Vector3 p = bot.transform.position;
            state += $"\n{bot.name}: {(bot.activeSelf ? "shown" : "hidden")} at ({p.x:F2}, {p.y:F2}, {p.z:F2})";
        }
        return state + "\nballs shown: " + Objects<TriballSpawner>(behaviours, "spawnedTriBalls").Count(ball => ball.activeSelf);
    }
}

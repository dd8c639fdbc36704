using UnityEngine;

public class KeyManager : MonoBehaviour
{
    public AreaManager areaManager;
    public TriballSpawner triballSpawner;
    public CameraManager cameraManager;
    /// <summary>
    /// Runs after TriballSpawner.Awake has filled its pool, as Unity calls every Awake before any
    /// Start; Spawn indexes into the pool.
    /// </summary>
    private void Start()
    {
        areaManager.SpawnBots();
        triballSpawner.Spawn();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            // Despawning before spawning clears balls beyond the new count, because Spawn only
            // activates the first startingCount.
            areaManager.DespawnBots();
            triballSpawner.Despawn();
            areaManager.SpawnBots();
            triballSpawner.Spawn();
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            cameraManager.Driver();
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            cameraManager.TopDown();
        }
    }
}

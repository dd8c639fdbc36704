/*
 * Keeps a pool of 40 triball instances made once in Awake and reused: Spawn activates the first
 * startingCount at fresh random poses, and Despawn deactivates all 40. Spawn must run after Awake
 * because it indexes into the filled pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class TriballSpawner : MonoBehaviour
{
    public GameObject triBall;
    [Range(0,40)]
    public int startingCount = 20;
    
    private List<GameObject> spawnedTriBalls = new List<GameObject>();

    public bool isRandom = false;


    private void Awake()
    {
        for (int i = 0; i < 40; i++)
        {
            Vector3 position = new Vector3(Random.Range(-1.75f, 1.75f), 5f, Random.Range(-3.25f, 0.25f));
            GameObject spawnedTriBall = Instantiate(triBall, position, Random.rotation);
            spawnedTriBalls.Add(spawnedTriBall);
            spawnedTriBalls[i].SetActive(false);
        }
    }

    public void Spawn()
    {
        if (isRandom)
        {
            // Integer Random.Range excludes its upper bound, so this yields 0 to 39 and replaces
            // the inspector value for later calls.
            startingCount = Random.Range(0, 40);
        }

        for (int i = 0; i < startingCount; i++)
        {
            Vector3 position = new Vector3(Random.Range(-1.75f, 1.75f), 5f, Random.Range(-3.25f, 0.25f));
            spawnedTriBalls[i].transform.position = position;
            spawnedTriBalls[i].transform.rotation = Random.rotation;
            spawnedTriBalls[i].SetActive(true);
        }
    }

    public void Despawn()
    {
        for (int i = 0; i < 40; i++)
        {
            spawnedTriBalls[i].SetActive(false);
        }
    }
}

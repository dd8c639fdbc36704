using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PointSet {
    public List<GameObject> points = new List<GameObject>();

    public PointSet(List<GameObject> pts) {
        this.points = pts;
    }
}

public class AreaManager : MonoBehaviour
{
    // Serialized list of robot objects
    [SerializeField] protected List<GameObject> bots = new List<GameObject>(); 

    // Serialized list of PointSet objects to choose from
    [SerializeField]
    private List<PointSet> pointSets = new List<PointSet>();

    // Method to add a new PointSet
    public void AddPointSet(List<GameObject> pts) {
        pointSets.Add(new PointSet(pts));
    }

    // Getter method to get the list of PointSets
    public List<PointSet> GetPointSets() {
        return pointSets;
    }

    // Function to spawn a robot in a random position inside a given PointSet
    public void SpawnRobotInsideArea(GameObject robot, PointSet pointSet) {
        // Convert PointSet to List<Vector3> for ease of use
        List<Vector3> area = new List<Vector3>();
        foreach (GameObject point in pointSet.points) {
            area.Add(point.transform.position);
        }

        // Triangulate the area
        List<Vector3> triangles = new List<Vector3>();

        // Assuming the area is a convex polygon
        for (int i = 0; i < area.Count - 2; i++) {
            // Every triangle shares area[0], which only covers the polygon if the points run in
            // order around a convex outline.
            triangles.Add(area[0]);
            triangles.Add(area[i + 1]);
            triangles.Add(area[i + 2]);
        }

        // Pick a random triangle, each with a chance in proportion to its area
        int randomTriangleIndex = 0;
        float totalArea = 0f;
        for (int i = 0; i < triangles.Count / 3; i++) {
            float triangleArea = Vector3.Cross(triangles[i * 3 + 1] - triangles[i * 3], triangles[i * 3 + 2] - triangles[i * 3]).magnitude;
            totalArea += triangleArea;
            if (Random.value * totalArea < triangleArea) randomTriangleIndex = i;
        }
        Vector3 A = triangles[randomTriangleIndex * 3];
        Vector3 B = triangles[randomTriangleIndex * 3 + 1];
        Vector3 C = triangles[randomTriangleIndex * 3 + 2];

        // Pick two random numbers in the range [0, 1]
        float r1 = Random.value;  // Random.value gives a float in the range [0, 1]
        float r2 = Random.value;

        // Compute the square root
        float sqrt_r1 = Mathf.Sqrt(r1);

        // Use the formula to get a random point within the triangle
        Vector3 randomPoint = (1 - sqrt_r1) * A + sqrt_r1 * (1 - r2) * B + sqrt_r1 * r2 * C;

        // The point is a weighted average of the triangle's corner positions, so its height lies
        // between theirs.
        robot.transform.position = randomPoint;

        // Set the rotation to identity
        robot.transform.rotation = Quaternion.identity;

        robot.SetActive(true);
    }

    /// <summary>
    /// Each bot takes a different PointSet, so there must be at least as many sets as bots.
    /// Otherwise the bots after the sets run out stay as they were.
    /// </summary>
    public void SpawnBots() {
        // Create a copy of the pointSets list to remove sets as we assign them
        List<PointSet> availablePointSets = new List<PointSet>(pointSets);

        // Iterate over the bots and spawn each one in a random PointSet
        for (int i = 0; i < bots.Count; i++) {
            // If there are no available PointSets left, stop spawning
            if (availablePointSets.Count == 0) {
                Debug.LogError("Not enough available point sets to spawn all bots");
                return;
            }

            // Choose a random PointSet for this bot
            int randomPointSetIndex = Random.Range(0, availablePointSets.Count);
            PointSet chosenPointSet = availablePointSets[randomPointSetIndex];

            // Spawn the bot within the chosen PointSet
            SpawnRobotInsideArea(bots[i], chosenPointSet);

            // Remove the chosen PointSet from the list so it's not chosen again
            availablePointSets.RemoveAt(randomPointSetIndex);
        }
    }

    /// <summary>
    /// Every bot is hidden here; SpawnBots shows each one again once it has a set.
    /// </summary>
    public void DespawnBots() {
        for (int i = 0; i < bots.Count; i++) {
            bots[i].SetActive(false);
        }
    }
}

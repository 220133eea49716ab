using UnityEngine;

public class ObstacleSpawner : MonoBehaviour
{
    public GameObject obstaclePrefab;
    public float spawnRate = 2f;

    // Start is called before the first frame update
    void Start()
    {
        // Spawn is called by name after one second and then every spawnRate seconds. Changing
        // spawnRate later has no effect on this schedule.
        InvokeRepeating("Spawn", 1f, spawnRate);
    }

    // Update is called once per frame
    void Update() 
    {

    }

    void Spawn()
    {
        // The integer Range excludes its upper bound, so x falls between -20 and 19.
        Vector3 spawnLocation = new Vector3(Random.Range(-20, 20), 0.5f, transform.position.z);
        Instantiate(obstaclePrefab, spawnLocation, Quaternion.identity);
    }
}

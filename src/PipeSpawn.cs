using UnityEngine;

public class PipeSpawn : MonoBehaviour
{
    public float spawnRate = 2;
    public float heightOffset = 2;
    public GameObject pipe;
    float _timer = 0;
    
    // Start is called once before the first execution of Update after the MonoBehaviour is created
    void Start()
    {
        // The first pipe appears immediately rather than after spawnRate.
        SpawnPipe();
    }

    // Update is called once per frame
    void Update()
    {
        // Leftover time is dropped on reset, so gaps run slightly over spawnRate.
        if (_timer < spawnRate) _timer = _timer + Time.deltaTime;
        else
        {
            SpawnPipe();
            _timer = 0;
        }
    }
    
    void SpawnPipe()
    {
        float lowestPoint = transform.position.y - heightOffset;
        float highestPoint = transform.position.y + heightOffset;
        
        // Height is random within heightOffset of the spawner: y 0, offset 2 gives -2 to 2.
        Instantiate(pipe, new Vector3(transform.position.x, Random.Range(lowestPoint, highestPoint), 0), transform.rotation);
    }
}

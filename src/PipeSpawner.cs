/*
 * Slides this object left at moveSpeed units per second and destroys it once its x reaches
 * deadZone.
 */
using UnityEngine;

public class PipeSpawner : MonoBehaviour
{
    public float moveSpeed = 5;
    public float deadZone = -10;

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + Vector3.left * (moveSpeed * Time.deltaTime);

        if (transform.position.x <= deadZone)
        {
            Destroy(gameObject);
        }
    }
}

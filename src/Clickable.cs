using UnityEngine;
using UnityEngine.UI;

public class Clickable : MonoBehaviour
{
    [Range(0,1)]
    public float alphaThreshold = 0.1f;

    void Start()
    {
        // Clicks on pixels with alpha below the threshold pass through this Image.
        gameObject.GetComponent<Image>().alphaHitTestMinimumThreshold = alphaThreshold;
    }
    // Update is called once per frame
    void Update()
    {

    }
}

/*
 * Adds one point through the LogicScript on the object tagged Logic whenever a collider on layer 3
 * enters this trigger.
 */
using UnityEngine;

public class ScoreAdd : MonoBehaviour
{
    public LogicScript logic;
    
    
    void Start()
    {
        logic = GameObject.FindGameObjectWithTag("Logic").GetComponent<LogicScript>();
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.layer == 3)
        {
            logic.addScore(1);
        }
    }
}

using UnityEngine;

/// <summary>
/// Pickup. "FromBoss" pickups are counted by Boss.JudgeGoldNum. PigMeat removes itself after 10 s.
/// </summary>
public class Buff : MonoBehaviour
{
    public string bornType;
    public string buffType;

    public int value;
    public float values;

    // Start is called before the first frame update
    void Start()
    {
        if(buffType == "PigMeat")
        {
            Invoke("Dead", 10f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void Dead()
    {
        Destroy(transform.gameObject);

    }
}

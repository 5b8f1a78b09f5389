/*
 * Spawns numEnemies copies of prebaf near (SummonX, SummonY, SummonZ) when any collider enters
 * this trigger, then destroys itself so it fires once.
 */
using UnityEngine;

public class SummonEnemy : MonoBehaviour
{
  public GameObject prebaf; 
  public float SummonX;
  public float SummonY;
  public float SummonZ;
  public int numEnemies;
  public float RandomRangeX;
  public float RandomRangeY;
  public float RandomRangeZ;


    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
        for (int i=0; i < numEnemies; i++)
        {
            // Each axis adds a random offset from 0 to its RandomRange, e.g. SummonX 10 and
            // RandomRangeX 5 give an x from 10 to 15.
            Instantiate(prebaf, new Vector3(SummonX + Random.Range(0,RandomRangeX), SummonY + Random.Range(0, RandomRangeY), SummonZ + Random.Range(0, RandomRangeZ)), transform.rotation);
         }   
        Destroy(gameObject);
    }
}

using UnityEngine;

public class ShootingStarTrigger : MonoBehaviour
{
    public int LiveShoot = 4;
    private int layerMask = 1 << 8;
    private int DMGUP;
 
    // Start is called before the first frame update
    void Start()
    {
        DMGUP = GameObject.Find("Character").transform.GetComponent<Control>().FIREDMGDUP;
       
        
    }
    
    void FixedUpdate()
    {

        // Moves 40 units per second along its facing; Time.deltaTime returns the fixed step inside
        // FixedUpdate.
        transform.position += transform.forward * 40 * Time.deltaTime;

    }
    private void OnTriggerEnter(Collider other)    
    {
        StartParametr player = other.transform.GetComponent<StartParametr>();
        if (player && ((1 << other.gameObject.layer) & layerMask) == 0)
        {
            // Each character with StartParametr, but none on layer 8, loses 30 plus the Character's FIREDMGDUP per pass.
            player.HitPoint -= 30 + DMGUP;
            LiveShoot--;
            // With the default of 4, the fourth damaging hit removes the projectile.
            if (LiveShoot == 0)
            {
                Destroy(gameObject);
            }
        }
    }

    
}

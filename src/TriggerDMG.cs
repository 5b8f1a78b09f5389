/*
 * Faces the object named "Character" once at start, then takes Damage from the HitPoint of each
 * entering collider that has Control and is not on layer 9.
 */
using UnityEngine;

public class TriggerDMG : MonoBehaviour
{
    private int layerMask = 1 << 9;
    public int Damage = 10;

    // Start is called before the first frame update
    void Start()
    {
        // Inverted, the mask lets every layer except 9 pass the check in OnTriggerEnter.
        layerMask = ~layerMask;


        transform.rotation = Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position);

    }

    void FixedUpdate()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        Control player = other.GetComponent<Control>();

        
        if (player && ((1 << other.gameObject.layer) & layerMask) != 0)
        {
            player.HitPoint -= Damage;
        }

    }
}

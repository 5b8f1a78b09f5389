using UnityEngine;

public class SelectMoneySphere : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        // Any collider entering the trigger adds 100, found by the object name "Forever" on each
        // pickup.
        GameObject.Find("Forever").transform.GetComponent<MainMenyScr>().Money += 100;
        Destroy(gameObject);

    }
}

using UnityEngine;

public class SelectDarkSphere : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Any collider entering decrements DarkSphere on "Forever" once, then the sphere is removed.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Needs an object named "Forever" with a MainMenyScr component.
        MainMenyScr Real = GameObject.Find("Forever").transform.GetComponent<MainMenyScr>();//подключает компанент главного меню

        Real.DarkSphere--;

        Destroy(this.gameObject);
    }
}

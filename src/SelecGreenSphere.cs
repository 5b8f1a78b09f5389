using UnityEngine;

public class SelecGreenSphere : MonoBehaviour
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
    /// Any collider entering adds 20 health to "Character" and consumes the sphere.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        // Needs "Character" with a Control, or the next line has nothing to use.
        Control Real1HP = GameObject.Find("Character").transform.GetComponent<Control>();//подключает компанент управления сцены(здоровье)

                Real1HP.HitPoint = Real1HP.HitPoint+20;//дамажит для взаимодействия с кнопочкой

        // Removed after one use, so the pickup applies only once.
        Destroy(this.gameObject);
            }
}

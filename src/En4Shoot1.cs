using UnityEngine;

/// <summary>
/// Fires two shots with wide random spread on a jittered timer.
/// </summary>
public class En4Shoot1 : MonoBehaviour
{
    private float Timer;//таймер для выстрела
    public GameObject prebaf;//призываемый объект
      
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Adds 1 to 3 per step, so 430 is reached in about 143 to 430 steps, about 215 on average.
        Timer = Timer + 1 + Random.Range(0f, 2f);//присваевает +1 и рандомное от 0 до 2 значение таймеру
        if (Timer >= 430)//устанавливает таймер для выстрела
        {
            Timer = 0;//обнуляет таймер
            var Shoot = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
            // Each shot gets its own ±30 degree pitch and yaw offset, so the pair diverges.
            Shoot.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-30f, 30f), transform.eulerAngles.y + Random.Range(-30f, 30f), transform.eulerAngles.z);//рандомное смещение острела
            var Shoot2 = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
            Shoot2.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-30f, 30f), transform.eulerAngles.y + Random.Range(-30f, 30f), transform.eulerAngles.z);//рандомное смещение острела
        }
    }
}

using UnityEngine;

/// <summary>
/// Trigger-based projectile that flies forward at 15 units/s and takes 10 health from a Control it
/// enters.
/// </summary>
public class En4ShootHandObj : MonoBehaviour
{
    private int layerMask = 1 << 9;//слой для коллайдера
    public int GoDirect;//переключатель для бега за и прямого бега
    void Start()
    {
        layerMask = ~layerMask;//инвертиует слой для коллайдера чтобы видел все слои кроме ENemy
        // With 0 it aims at "Character" once at spawn; any other value keeps the spawn rotation.
        if (GoDirect == 0)//вращение по направлению к игроку если переключатель
        {
            transform.rotation = Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position);
        }
    }

    void FixedUpdate()
    {
        // Needs a trigger collider, and a Rigidbody on one of the two objects, for OnTriggerEnter
        // to fire.
        transform.position += transform.forward * 15 * Time.deltaTime;//движение вперёд

    }
    //правильная логика класса дмг
    private void OnTriggerEnter(Collider other)//если происходит столкновение
    {
        Control Real1HP = other.GetComponent<Control>();//подключает компанент управления сцены(здоровье)
        // The inverted mask holds every layer but 9.
        if (Real1HP && ((1 << other.gameObject.layer) & layerMask) != 0)//если компанент не равен нулю и не равен слою
        {
            Real1HP.HitPoint = Real1HP.HitPoint - 10;
        }
    }
}

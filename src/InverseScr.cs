using UnityEngine;

/// <summary>
/// Trigger that takes 20 health from a Control and sets its InversModeTrigger to 0.
/// </summary>
public class InverseScr : MonoBehaviour
{

    private int layerMask = 1 << 9;//слой для коллайдера
    // Start is called before the first frame update
    void Start()
    {
        layerMask = ~layerMask;//инвертиует слой для коллайдера чтобы видел все слои кроме ENemy
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)//если происходит столкновение
    {
        Control Real1HP = other.GetComponent<Control>();//подключает компанент управления сцены(здоровье)
        // The inverted mask holds every layer but 9.
        if (Real1HP && ((1 << other.gameObject.layer) & layerMask) != 0)//если компанент не равен нулю и не равен слою
        {
            // Takes 20 health per entry.
            Real1HP.HitPoint = Real1HP.HitPoint - 20;//дамажит для взаимодействия с кнопочкой
            Real1HP.InversModeTrigger = 0;
        }

    }

}

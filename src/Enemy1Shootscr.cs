using UnityEngine;

/// <summary>
/// Straight projectile: flies forward and on a hit spawns prebaf, removes itself and takes 10 from
/// any Control on the collider.
/// </summary>
public class Enemy1Shootscr : MonoBehaviour
{
        public GameObject prebaf;//объект выстрела

    private int layerMask = 1 << 9;//слой для рейкаста
        // Start is called before the first frame update
        void Start()
        {
            // Excludes layer 9 so the probe skips that layer.
            layerMask = ~layerMask;//инвертиует слой для рейкаста чтобы видел все слои кроме ENemy
        }

        void FixedUpdate()
        {
        //создание рейкаста
            RaycastHit hit;

            Vector3 fwd = transform.TransformDirection(Vector3.forward);

            // A 0.4-unit forward probe each step; at 15 units/s and a 0.02 s step the shot moves
            // 0.3 units, so it cannot pass through a thin collider between probes.
            if (Physics.Raycast(transform.position, fwd, out hit, 0.4f, layerMask))
            {
                var Hitboom = Instantiate(prebaf, transform.position, transform.rotation);//создаёт эффект обекта при попадании
                // Destroy is deferred to the end of the frame, so the damage below still runs.
                Destroy(this.gameObject);//удаление объекта при попадании
                Control Real1HP = hit.collider.transform.GetComponent<Control>();//подключает компанент управления сцены(здоровье)
                if (Real1HP)//если компанент не равен нулю
                {
                    Real1HP.HitPoint = Real1HP.HitPoint - 10;//уменьшает здоровье
                    return;
                }
            }
            else
            {
                transform.position += transform.forward * 15 * Time.deltaTime;//движение объекта
            }
        }
    }

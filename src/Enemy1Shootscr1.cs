using UnityEngine;

/// <summary>
/// Slow projectile that wobbles at random and re-aims at "Character" every 40 steps.
/// </summary>
public class Enemy1Shootscr1 : MonoBehaviour
{
        public GameObject prebaf;//объект выстрела
    private int Timer;//таймер для реализации разброса

    private int layerMask = 1 << 9;//слой для рейкаста
        // Start is called before the first frame update
        void Start()
        {
            layerMask = ~layerMask;//инвертиует слой для рейкаста чтобы видел все слои кроме ENemy
        }

        void FixedUpdate()
        {
            //таймер разброса
            Timer++;//создание таймера
            // On step 20 of each 40, pitch and yaw jump by up to ±30 degrees.
            if (Timer == 20)//модуль разброса
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-30f, 30f), transform.eulerAngles.y + Random.Range(-30f, 30f), transform.eulerAngles.z);
            }
            // On step 40 it snaps straight at "Character" and restarts the cycle.
            if (Timer == 40)//создание выстрела
            {
                Timer = 0;
                transform.rotation = Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position);
            }
            //создание рейкаста
            RaycastHit hit;

            Vector3 fwd = transform.TransformDirection(Vector3.forward);

            // A 0.4-unit probe against a 6 units/s flight moves about 0.12 units per 0.02 s step.
            if (Physics.Raycast(transform.position, fwd, out hit, 0.4f, layerMask))
            {
                var Hitboom = Instantiate(prebaf, transform.position, transform.rotation);//создаёт эффект обекта при попадании
                // Destroy takes effect after this step, so the damage still applies.
                Destroy(this.gameObject);//удаление объекта при попадании
                Control Real1HP = hit.collider.transform.GetComponent<Control>();//подключает компанент управления сцены(здоровье)
                if (Real1HP)//если компанент не равен нулю
                {
                    // Takes 10 health from a Control on the hit collider.
                    Real1HP.HitPoint = Real1HP.HitPoint - 10;//уменьшает здоровье
                    return;
                }
            }
            else
            {
                transform.position += transform.forward * 6 * Time.deltaTime;//движение объекта
            }
        }
    }

using UnityEngine;

/// <summary>
/// Homing projectile that steers toward "Character" and takes 1 health per hit.
/// </summary>
public class EN3ShootObj : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела

        private int layerMask = 1 << 9;//слой для рейкаста

    void Start()
    {
        // Ignores layer 9 in the hit probe.
        layerMask = ~layerMask;//инвертиует слой для рейкаста чтобы видел все слои кроме ENemy
    }

    void FixedUpdate()
    {
        // Turns only 7% of the remaining angle each step, so the turn radius is wide and a moving
        // target can be dodged.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position), 0.07f);
        //создание рейкаста
        RaycastHit hit;

            Vector3 fwd = transform.TransformDirection(Vector3.forward);

            // A 0.4-unit probe covers the 0.3 units moved per 0.02 s step at 15 units/s.
            if (Physics.Raycast(transform.position, fwd, out hit, 0.4f, layerMask))
            {
            var Hitboom = Instantiate(prebaf, transform.position, transform.rotation);//создаёт эффект обекта при попадании
                // Destruction is deferred, so the damage below still applies.
                Destroy(this.gameObject);//удаление объекта при попадании
                Control Real1HP = hit.collider.transform.GetComponent<Control>();//подключает компанент управления сцены(здоровье)
            if (Real1HP)//если компанент не равен нулю
                {

                        // Takes 1 health, a tenth of what the other projectiles take.
                        Real1HP.HitPoint = Real1HP.HitPoint - 1;
                    
                }
            }
            else
            {
                transform.position += transform.forward * 15 * Time.deltaTime;//движение объекта
            }
        }
    }

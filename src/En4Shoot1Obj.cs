using UnityEngine;

/// <summary>
/// Projectile that homes on "Character" for its first 200 steps and then flies straight.
/// </summary>
public class En4Shoot1Obj : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
      private int Endrotatetime;

     private int layerMask = 1 << 9;//слой для рейкаста
    void Start()
    {
        layerMask = ~layerMask;//инвертиует слой для рейкаста чтобы видел все слои кроме ENemy
    }

    void FixedUpdate()
    {
        Endrotatetime++;
        // After 200 steps the heading is fixed, so the shot can be dodged late.
        if (Endrotatetime <= 200)
        {
            //происходит лишь в начале призыва, всегда
            
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position), 0.07f);
        }
        //создание рейкаста
        RaycastHit hit;

        Vector3 fwd = transform.TransformDirection(Vector3.forward);

        // A 0.4-unit probe covers the 0.3 units moved per 0.02 s step at 15 units/s.
        if (Physics.Raycast(transform.position, fwd, out hit, 0.4f, layerMask))
        {
            var Hitboom = Instantiate(prebaf, transform.position, transform.rotation);//создаёт эффект обекта при попадании
            // Destruction is deferred, so the damage below still runs.
            Destroy(this.gameObject);//удаление объекта при попадании
            Control Real1HP = hit.collider.transform.GetComponent<Control>();//подключает компанент управления сцены(здоровье)
            if (Real1HP)//если компанент не равен нулю
            {
                Real1HP.HitPoint = Real1HP.HitPoint - 10;
            }
        }
        else
        {
            transform.position += transform.forward * 15 * Time.deltaTime;//движение объекта
        }
    }
}

using UnityEngine;

/// <summary>
/// Enemy1AL variant that stands until its first 80-step roll, then moves in the directions
/// that it rolls.
/// </summary>
public class Enemy1AL1 : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
    private float Timer;//скорость выстрела
    private float Timer2;//тайм для передвижения
    private float TimerPhase;//таймер фазы для II
    private float Phase;//фаза 2 противника
    private float IIDir;//направление вдоль оси Х
    private float IIDir2;//направление вдоль оси Y
    private float IIDir3;//направление вдоль оси Z

    private int layerMask = 1 << 9;//слой для рейкаста
    /// <summary>
    /// Scales only the sideways movement branches.
    /// </summary>
    public float speed = 1f;//скорость(вдовль оси Z)
    private float SpeedMode = 1f;//режим скорости по умолчанию
    void Start()
    {
        layerMask = ~layerMask;
        IIDir = 3;
        IIDir2 = 3;
        IIDir3 = 3;
    }

    void FixedUpdate()
    {
        Debug.DrawRay(transform.position, transform.up * -1 * 3);//слежение за рейкастом

        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position), 0.2f);//слежение за объектом

        //перемещения в любом направлении

        if (IIDir == 0)//вперёд
        {
            // The sideways offset is 3*speed units; the lerp factor is deltaTime*0.5*SpeedMode.
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.right * 3 * speed, Time.deltaTime * 0.5f * SpeedMode);
        }
        if (IIDir == 1)//назад
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.right * -1 * 3 * speed, Time.deltaTime * 0.5f * SpeedMode);
        }
        if (IIDir3 == 1)//вверх
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.forward * 4, Time.deltaTime * 0.3f * SpeedMode);
        }
        if (IIDir3 == 0)//вниз
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.forward * -1 * 4, Time.deltaTime * 0.6f * SpeedMode);
        }
        if (IIDir2 == 1)//левая сторона
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.up * 2, Time.deltaTime * 0.5f * SpeedMode);
        }
        if (IIDir2 == 2)//правая сторона
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.up * -1, Time.deltaTime * 0.5f * SpeedMode);
        }


        Timer++;//таймер на передвижения
        Timer2++;
        TimerPhase++;//таймер для II

        // SpeedMode rises by 0.025 on steps 2..40 and falls on steps 41..79, for no net change per
        // cycle.
        if (TimerPhase < 80 & TimerPhase > 40)//замедление во 2 фазе
        {
            SpeedMode -= 0.025f;
        }
        if (TimerPhase < 41 & TimerPhase > 1)//ускорение во 2 фазе
        {
            SpeedMode += 0.025f;
        }
        // Once per 80 steps this arms a shot and rolls directions.
        if (TimerPhase == 80)//переход в рандомное направление
        {
            Phase = 2;//вторая фаза
            TimerPhase = 0;//тайм для фазы

            // Downward probe of 3 to 5 units chooses direction 1 or 2.
            if (Physics.Raycast(transform.position, transform.up * -1, Random.Range(3f, 5f), layerMask))//вертикальное перемещение  
            {
                IIDir2 = 1;//влево
            }
            else
            {
                IIDir2 = 2;//вправо
            }

            if (!Physics.Raycast(transform.position, transform.right, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
            {

                if (!Physics.Raycast(transform.position, transform.right * -1, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
                {
                    // Integer Random.Range gives 0, 1 or 2 here.
                    IIDir = Random.Range(0, 3);//перемещение в любое направление
                }
                else
                {
                    IIDir = 0;//вперёд
                }
            }
            else//в других случаях
            {
                if (!Physics.Raycast(transform.position, transform.right * -1, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
                {
                    IIDir = 1;//назад
                }
                else
                {
                    IIDir = 2;//стоять на месте
                }
            }

            // Forward probe of 5 to 11 units; the backward probe can then set the Z direction to
            // 2.
            if (Physics.Raycast(transform.position, transform.forward, Random.Range(5f, 11f), layerMask))//проверка рейкаста для горизонтальных перемещ
            {
                IIDir3 = 0;//вниз
                if (Physics.Raycast(transform.position, transform.forward * -1, Random.Range(5f, 11f), layerMask))//проверка рейкаста для горизонтальных перемещ
                {
                    IIDir3 = 2;//стоять на месте
                }
            }
            else
            {
                IIDir3 = 1;//вверх
            }
        }
        // Fires at most once per 80-step cycle.
        if (Timer >= 30 && Phase == 2)//стрельба случайным образом во 2 фазе
        {
            var Shoot = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
            Shoot.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-4f, 2f), transform.eulerAngles.y + Random.Range(-2f, 2f), transform.eulerAngles.z);//рандомное смещение острела
            // Waits 0 to 149 extra steps before the next shot is allowed.
            Timer = 0 - Random.Range(0, 150);//случайный сброс таймера выстрела
            Phase = 1;//возврат в фазу 1
        }
    }
}

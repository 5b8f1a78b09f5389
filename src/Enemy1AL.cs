using UnityEngine;

/// <summary>
/// Enemy that turns toward "Character" every physics step, picks new strafe directions every 80
/// steps from obstacle probes, and fires one shot per 80-step cycle at most.
/// </summary>
public class Enemy1AL : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
    private float Timer;//скорость выстрела
    private float Timer2;//тайм для передвижения
    private float TimerPhase;//таймер фазы для II
    private float Phase;//фаза 2 противника
    private float IIDir;//направление вдоль оси Х
    private float IIDir2;//направление вдоль оси Y
    private float IIDir3;//направление вдоль оси Z

    /// <summary>
    /// Bit 9 selects physics layer 9; Start inverts it so the probes below see every layer except
    /// 9.
    /// </summary>
    private int layerMask = 1 << 9;//слой для рейкаста
    public float speed = 2f;//скорость(вдовль оси Z)
    private float SpeedMode = 1f;//режим скорости по умолчанию
    void Start()
    {
        // Must run before the first FixedUpdate, or the raycasts would only test layer 9.
        layerMask = ~layerMask;
    }

    void FixedUpdate()
    {
        Debug.DrawRay(transform.position, transform.up *-1 * 3);//слежение за рейкастом

        // Turns 20% of the remaining angle toward "Character" each physics step, so facing eases
        // in rather than snapping.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position), 0.2f);//слежение за объектом

        //перемещения в любом направлении
        if (IIDir == 0)//вперёд
        {
            // Lerp toward a point 2 units away with t = deltaTime*0.5*SpeedMode; at a 0.02 s step
            // and SpeedMode 1 that moves 2*0.01 = 0.02 units per step.
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.right * 2, Time.deltaTime * 0.5f * SpeedMode);      
        }
        if (IIDir == 1)//назад
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.right * -1 * 2, Time.deltaTime * 0.5f * SpeedMode);
        }
        // A direction value of 2 matches no branch here, so that axis stays still for the cycle.
        if (IIDir3 == 1)//вверх
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.forward * 6, Time.deltaTime * 0.3f * SpeedMode);
        }
        if (IIDir3 == 0)//вниз
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.forward * -1 * 2, Time.deltaTime * 0.6f * SpeedMode);
        }
        if (IIDir2 == 1)//левая сторона
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.up * 2, Time.deltaTime * 0.5f * SpeedMode);
        }
        if (IIDir2 == 2)//правая сторона
        {
            transform.position = Vector3.Lerp(transform.position, transform.position + transform.up * -1, Time.deltaTime * 0.5f * SpeedMode);
        }


        // All counters count physics steps, not seconds.
        Timer++;//таймер на передвижения
        Timer2++;
        TimerPhase++;//таймер для II

        // Steps 2..40 add 0.025 and steps 41..79 subtract it (39 each), so SpeedMode climbs to
        // about 1.975 and returns to 1 every cycle.
        if (TimerPhase < 80 & TimerPhase > 40)//замедление во 2 фазе
        {
            SpeedMode -= 0.025f;
        }
        if (TimerPhase < 41 & TimerPhase > 1)//ускорение во 2 фазе
        {
            SpeedMode += 0.025f;
        }
        // Reached once per 80 steps; resetting to 0 starts the next cycle, and Phase 2 arms a
        // single shot.
        if (TimerPhase == 80)//переход в рандомное направление
        {
            Phase = 2;//вторая фаза
            TimerPhase = 0;//тайм для фазы

            // A hit under the body within a random 3 to 5 units picks direction 1, otherwise 2.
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
                    // Integer Random.Range excludes the maximum, so this yields 0, 1 or 2.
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

            // Forward probe of 7 to 9 units; if it hits and the backward probe also hits, the Z
            // axis holds still.
            if (Physics.Raycast(transform.position, transform.forward, Random.Range(7f, 9f), layerMask))//проверка рейкаста для горизонтальных перемещ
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
        // Phase returns to 1 after a shot, so at most one shot per 80-step cycle.
        if (Timer >= 30 && Phase == 2)//стрельба случайным образом во 2 фазе
        {
            var Shoot = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
            // Spread is -4..2 degrees in pitch and -2..2 in yaw around the current facing.
            Shoot.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-4f, 2f), transform.eulerAngles.y + Random.Range(-2f, 2f), transform.eulerAngles.z);//рандомное смещение острела
            // A negative reset delays the next allowed shot by 0 to 149 extra steps.
            Timer = 0 - Random.Range(0, 150);//случайный сброс таймера выстрела
            Phase = 1;//возврат в фазу 1
        }
    }
}

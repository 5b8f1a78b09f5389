using UnityEngine;

/// <summary>
/// Larger-scale mover with no shooting; it moves through a CharacterController and probes farther.
/// </summary>
public class EnemyAL3 : MonoBehaviour
{
    private float Timer;//скорость выстрела
    private float Timer2;//тайм для передвижения
    private float TimerPhase;//таймер фазы для II
    private float Phase;//фаза 2 противника
    private float IIDir;//направление вдоль оси Х
    private float IIDir2;//направление вдоль оси Y
    private float IIDir3;//направление вдоль оси Z

    private int layerMask = 1 << 9;//слой для рейкаста
    public float speed = 2f;//скорость(вдовль оси Z)
    private float SpeedMode = 1f;//режим скорости по умолчанию

    CharacterController controller;//подключение компанент движения
    // Start is called before the first frame update
    void Start()
    {
        layerMask = ~layerMask;
        // Needs a CharacterController on this object.
        controller = GetComponent<CharacterController>();//подключение компанент движения
    }

    void FixedUpdate()
    {
        // Eases 20% of the way toward facing "Character" each step.
        transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position), 0.2f);//слежение за объектом

        //передвижение
        Vector3 movement = transform.TransformDirection(new Vector3(speed * Time.deltaTime * IIDir, speed * Time.deltaTime * IIDir2, speed * Time.deltaTime * IIDir3) * SpeedMode);//перемещение по координатам
        controller.Move(movement);//применение для компанента движения

        Timer++;//таймер на передвижения
        Timer2++;
        TimerPhase++;//таймер для II

        // SpeedMode speeds the movement up on steps 2..40 and slows it on 41..79.
        if (TimerPhase < 80 & TimerPhase > 40)//замедление во 2 фазе
        {
            SpeedMode -= 0.025f;
        }
        if (TimerPhase < 41 & TimerPhase > 1)//ускорение во 2 фазе
        {
            SpeedMode += 0.025f;
        }
        if (TimerPhase == 80)//переход в рандомное направление
        {
            Phase = 2;//вторая фаза
            TimerPhase = 0;//тайм для фазы

            // Downward probe of 10 to 18 units.
            if (Physics.Raycast(transform.position, transform.up * -1, Random.Range(10f, 18f), layerMask))//вертикальное перемещение  
            {
                IIDir2 = 1;//левая сторона
            }
            else
            {
                IIDir2 = -1;//вниз
            }

            // The right probe is 12 units and the left probe on the next check is 5, so the two
            // sides are uneven.
            if (!Physics.Raycast(transform.position, transform.right, 12f, layerMask))//проверка рейкаста для горизонтал перемещ
            {

                if (!Physics.Raycast(transform.position, transform.right * -1, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
                {
                    // Integer Random.Range gives -1 or 0.
                    IIDir = Random.Range(-1, 1);//влево или вниз
                }
                else
                {
                    IIDir = 1;//вправо, от стены слева
                }
            }
            else//в других случаях
            {
                if (!Physics.Raycast(transform.position, transform.right * -1, 12f, layerMask))//проверка рейкаста для горизонтал перемещ
                {
                    IIDir = -1;//влево, от стены справа
                }
                else
                {
                    IIDir = 0;//стоять на месте
                }
            }

            // Forward probe of 15 to 25 units, then a backward probe of 5 to 10.
            if (Physics.Raycast(transform.position, transform.forward, Random.Range(15f, 25f), layerMask))//проверка рейкаста для горизонтальных перемещ
            {
                IIDir3 = -1;//назад
                if (Physics.Raycast(transform.position, transform.forward * -1, Random.Range(5f, 10f), layerMask))//проверка рейкаста для горизонтальных перемещ
                {
                    IIDir3 = 0;//стоять на месте
                }
            }
            else
            {
                IIDir3 = 1;//вперёд
            }
        }
    }
}

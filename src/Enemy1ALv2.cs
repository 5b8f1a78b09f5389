using UnityEngine;

    /// <summary>
    /// Variant that moves through a CharacterController using direction values of -1, 0 or 1 per
    /// local axis.
    /// </summary>
    public class Enemy1ALv2 : MonoBehaviour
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
    /// Layer 9 is inverted in Start so probes ignore it.
    /// </summary>
    private int layerMask = 1 << 9;//слой для рейкаста
        public float speed = 2f;//скорость(вдовль оси Z)
        private float SpeedMode = 1f;//режим скорости по умолчанию

    CharacterController controller;//подключение компанент движения
        // Start is called before the first frame update
        void Start()
        {
            layerMask = ~layerMask;
            // Needs a CharacterController on the same object, or Move below has no component to
            // call.
            controller = GetComponent<CharacterController>();//подключение компанент движения
    }

    void FixedUpdate()
        {
            // Turns 20% of the remaining angle toward "Character" per physics step.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(GameObject.Find("Character").transform.position - transform.position), 0.2f);//слежение за объектом

            //передвижение
            Vector3 movement = transform.TransformDirection(new Vector3(speed * Time.deltaTime * IIDir, speed * Time.deltaTime * IIDir2, speed * Time.deltaTime * IIDir3) * SpeedMode);//перемещение по координатам
            // Move applies collisions, so obstacles stop the body instead of letting it pass
            // through.
            controller.Move(movement);//применение для компанента движения
            

            Timer++;//таймер на передвижения
            Timer2++;
            TimerPhase++;//таймер для II

            // SpeedMode ramps up on steps 2..40 and down on 41..79, speeding and slowing the movement.
            if (TimerPhase < 80 & TimerPhase > 40)//замедление во 2 фазе
            {
                SpeedMode -= 0.025f;
            }
            if (TimerPhase < 41 & TimerPhase > 1)//ускорение во 2 фазе
            {
                SpeedMode += 0.025f;
            }
            // Runs once per 80 steps and rolls new directions.
            if (TimerPhase == 80)//переход в рандомное направление
            {
                Phase = 2;//вторая фаза
                TimerPhase = 0;//тайм для фазы

                // Downward probe of 2 to 4 units: a hit gives +1 on Y, otherwise -1.
                if (Physics.Raycast(transform.position, transform.up * -1, Random.Range(2f, 4f), layerMask))//вертикальное перемещение  
                {
                    IIDir2 = 1;//левая сторона
                }
                else
                {
                    IIDir2 = -1;//вниз
                }

                if (!Physics.Raycast(transform.position, transform.right, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
                {

                    if (!Physics.Raycast(transform.position, transform.right * -1, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
                    {
                        // Integer Random.Range excludes the maximum, so this yields -1 or 0.
                        IIDir = Random.Range(-1, 1);//влево или вниз
                    }
                    else
                    {
                        IIDir = 1;//вправо, от стены слева
                    }
                }
                else//в других случаях
                {
                    if (!Physics.Raycast(transform.position, transform.right * -1, 5f, layerMask))//проверка рейкаста для горизонтал перемещ
                    {
                        IIDir = -1;//влево, от стены справа
                    }
                    else
                    {
                        IIDir = 0;//стоять на месте
                    }
                }

                // Forward probe of 5 to 11 units; a hit with the backward probe also hitting
                // leaves Z at 0.
                if (Physics.Raycast(transform.position, transform.forward, Random.Range(5f, 11f), layerMask))//проверка рейкаста для горизонтальных перемещ
                {
                    IIDir3 = -1;//назад
                    if (Physics.Raycast(transform.position, transform.forward * -1, Random.Range(5f, 11f), layerMask))//проверка рейкаста для горизонтальных перемещ
                    {
                        IIDir3 = 0;//стоять на месте
                    }
                }
                else
                {
                    IIDir3 = 1;//вперёд
                }
            }
            // Only one shot per 80-step cycle, since Phase drops back to 1.
            if (Timer >= 30 && Phase == 2)//стрельба случайным образом во 2 фазе
            {

                var Shoot = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
                Shoot.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-4f, 2f), transform.eulerAngles.y + Random.Range(-2f, 2f), transform.eulerAngles.z);//рандомное смещение острела
                // Delays the next shot by up to 899 extra steps, far longer than Enemy1AL.
                Timer = 0 - Random.Range(0, 900);//случайный сброс таймера выстрела
                Phase = 1;//возврат в фазу 1
            }
        }
    }

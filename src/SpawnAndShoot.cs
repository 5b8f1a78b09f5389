using UnityEngine;

/// <summary>
/// Every TimerCount steps, spawns numEnemies copies of prebaf here, each facing "Character".
/// </summary>
public class SpawnAndShoot : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
    public int numEnemies;//кол-во призываемых объектов
    public int TimerCount = 3600;//время таймера для призыва объектов
    /// <summary>
    /// Starting at 360 with TimerCount 3600 makes the first wave come after 3240 steps.
    /// </summary>
    public int Timer = 360;//тайм для таймера призыва объектов
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
            Timer++; //счётчик таймера
            // Equality check: if Timer starts above TimerCount, it never matches and nothing
            // spawns.
            if (TimerCount == Timer)//сброс таймера и спавн при истечении таймера
            {
                Timer = 0;
                for (var i = 0; i < numEnemies; i++)//вариации спавна при параметре
                {
                    // All copies share one position and rotation, so they overlap at spawn.
                    var Shoot = Instantiate(prebaf, transform.position, Quaternion.LookRotation (GameObject.Find("Character").transform.position - transform.position));//призводит призыв выстрела с направлением в сторону игрока
                }
            }
    }
}

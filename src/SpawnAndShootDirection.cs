using UnityEngine;

/// <summary>
/// Same timer as SpawnAndShoot, but the copies take this object's rotation.
/// </summary>
public class SpawnAndShootDirection : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
    public int numEnemies;//кол-во призываемых объектов
    public int TimerCount = 3600;//время таймера для призыва объектов
    /// <summary>
    /// The first wave comes after TimerCount - Timer steps; with the defaults that is 3240.
    /// </summary>
    public int Timer = 360;//тайм для таймера призыва объектов
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        Timer++; //счётчик таймера
        // Equality, so a starting Timer greater than TimerCount never spawns.
        if (TimerCount == Timer)//сброс таймера и спавн при истечении таймера
        {
            Timer = 0;
            for (var i = 0; i < numEnemies; i++)//вариации спавна при параметре
            {
                // With numEnemies 0 or less, nothing spawns.
                var Shoot = Instantiate(prebaf, transform.position, transform.rotation);//призводит призыв выстрела с направлением объекта
            }
        }
    }
}

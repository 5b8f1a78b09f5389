using UnityEngine;

/// <summary>
/// Timed spawner that places numEnemies copies at a fixed world point plus a random offset.
/// </summary>
public class SpawnTime : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
    public int numEnemies;//кол-во призываемых объектов
    public int TimerCount = 3600;//время таймера для призыва объектов
    public int Timer = 360;//тайм для таймера призыва объектов
    public float SummonX;//координаты в которых происходит призыв
    public float SummonY;
    public float SummonZ;
    /// <summary>
    /// Offsets fall between 0 and the range, so they only go in the positive direction.
    /// </summary>
    public float RandomRangeX;//настройки рандомного радиуса призыва по координатам
    public float RandomRangeY;
    public float RandomRangeZ;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        Timer++; //счётчик таймера
        // Equality, so Timer must start at or below TimerCount.
        if (TimerCount == Timer)//сброс таймера и спавн при истечении таймера
        {
            Timer = 0;
            for (var i = 0; i < numEnemies; i++)//вариации спавна при параметре
            {
                // The position is in world coordinates and ignores where this spawner sits.
                var Shoot = Instantiate(prebaf, new Vector3(SummonX + Random.Range(0, RandomRangeX), SummonY + Random.Range(0, RandomRangeY), SummonZ + Random.Range(0, RandomRangeZ)), transform.rotation);//призводит призыв выстрела с определённой позицией и рандомным позиционированием с направлением объекта
            }
        }
    }
}

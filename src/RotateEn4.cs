using UnityEngine;

/// <summary>
/// Eases a part's local rotation toward random offsets of 0..49 degrees in X and 0..29 in Y around
/// its start pose.
/// </summary>
public class RotateEn4 : MonoBehaviour
{
    private float startx;//тута начальные позиции вращения
    private float starty;
    private float startz;
    public float Speed = 0.25f;//скорость вращения
    private float targetxget;//тута вращение
    private float targetyget;
    private float targetzget;
    private float targetx;//тут позиция вращения
    private float targety;
    private float targetz;
    private int Timer;//таймер для устнановки рандом чисел для вращения
    // Start is called before the first frame update
    void Start()
    {
        // The start angles are kept so the offsets stay relative to the spawn pose.
        startx = transform.localEulerAngles.x;//взять начальный угол по иксу
        starty = transform.localEulerAngles.y;//взять начальный угол по игреку
        startz = transform.localEulerAngles.z;//взять начальный угол по зету
    }

    void FixedUpdate()
    {
        Timer++;
        transform.localEulerAngles = new Vector3(startx+targetx, starty+ targety, startz+ targetz);//поверни объект на угол(startx+targetx) по иксу,(starty+ targety) по игреку и (startz+ targetz) по зету
        // A new target is rolled every 30 steps.
        if (Timer == 30)//ранодм вращения установка
        {
            Timer = 0;
            // Integer Random.Range excludes the maximum: 0..49 here and 0..29 below.
            targetxget = Random.Range(0, 50);//рандом вращение по иксу от 0 до 50
            targetyget = Random.Range(0, 30);//рандом вращение по игреку от 0 до 30
            // Random.Range(0, 0) returns 0, so Z always eases back to 0.
            targetzget = Random.Range(0, 0);//рандом вращение по зету от 0 до 0 (не используется, вращения по зету не нужны)
        }
        //промежуточное вращение
        if (targetxget < targetx)
        {
            // Moves Speed degrees per step; at 0.25 that is 7.5 degrees per 30-step cycle, so
            // large targets are seldom reached before the next roll.
            targetx = targetx - 1 * Speed;
        }
        if (targetxget > targetx)
        {
            targetx = targetx + 1 * Speed;
        }
        if (targetyget < targety)
        {
            targety = targety - 1 * Speed;
        }
        if (targetyget > targety)
        {
            targety = targety + 1 * Speed;
        }
        if (targetzget < targetz)
        {
            targetz = targetz - 1 * Speed;
        }
        if (targetzget > targetz)
        {
            targetz = targetz + 1 * Speed;
        }
    }
}

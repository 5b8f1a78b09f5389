using UnityEngine;

/// <summary>
/// Like RotateEn5's twin, but it rolls targets of -180..179 degrees on all axes every 90 steps.
/// </summary>
public class RotateEn5 : MonoBehaviour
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
        startx = transform.localEulerAngles.x;//взять начальный угол по иксу
        starty = transform.localEulerAngles.y;//взять начальный угол по игреку
        startz = transform.localEulerAngles.z;//взять начальный угол по зету
    }

    void FixedUpdate()
    {
        Timer++;
        transform.localEulerAngles = new Vector3(startx + targetx, starty + targety, startz + targetz);//поверни объект на угол(startx+targetx) по иксу,(starty+ targety) по игреку и (startz+ targetz) по зету
        // At Speed 0.25 the offset can move only 22.5 degrees per 90-step cycle.
        if (Timer == 90)//ранодм вращения установка
        {
            Timer = 0;
            // Integer Random.Range gives -180..179.
            targetxget = Random.Range(-180, 180);//рандом вращение по иксу от -180 до 180
            targetyget = Random.Range(-180, 180);//рандом вращение по игреку от -180 до 180
            targetzget = Random.Range(-180, 180);//рандом вращение по зету от -180 до 180
        }
        //промежуточное вращение
        if (targetxget < targetx)
        {
            // The offset steps by Speed, so it hovers within Speed of the target instead of
            // landing on it.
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

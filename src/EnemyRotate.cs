using UnityEngine;

/// <summary>
/// Spins in a random direction and moves away from "Rotate" for 120 steps, then back toward it,
/// firing at step 240.
/// </summary>
public class EnemyRotate : MonoBehaviour
{
    private int Timer;//счётчик для MoveTowards
    private float Rnd;//рандомное число для переключения направления вращения
    private Vector3 heading;//хи
    public GameObject prebaf;//объект выстрела

    // Start is called before the first frame update
    void Start()
    {
        // Integer Random.Range(0, 2) gives 0 or 1, which picks the spin sign.
        Rnd = Random.Range(0, 2);//подсчёт рандомного числа для 
    }

    void FixedUpdate()
    {
        Timer++;//счётчтк таймера для перемещения
        if (Rnd == 0)
        {
        // One degree per physics step around local up and local left.
        transform.Rotate(Vector3.up * 1);//крути!!
            transform.Rotate(Vector3.left * 1);
        }
        if (Rnd == 1)
        {
            transform.Rotate(Vector3.up * -1);
            transform.Rotate(Vector3.left * -1);
        }

        // Looked up by name every step, so an object named "Rotate" must exist in the scene.
        heading = GameObject.Find("Rotate").transform.position - transform.position;//находит дистанцию между объектом и центром вращения
        if (Timer >= 120)//задержка для начала движения с центра вращения
        {
            // Closes 1/200 of the current gap per step.
            transform.position += heading / 200;//перемещает объект к центру вращения
            // Step 240 fires one shot and restarts the out-and-back cycle.
            if (Timer == 240)//задержка для выстрела (даже два)
            {
                Timer = 0;
                var Shoot = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
                Shoot.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-4f, 2f), transform.eulerAngles.y + Random.Range(-2f, 2f), transform.eulerAngles.z);//рандомное смещение острела
            }
        }
        if (Timer < 120)//в других случаях
        {
            // Steps 0..119 push away by 1/200 of the gap, so the distance grows by 0.5% per step.
            transform.position += heading / 200 * -1;//отдаляет объект от центра вращения
        }
    }
}

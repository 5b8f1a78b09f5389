using UnityEngine;

/// <summary>
/// Fires one slightly spread shot every StartTime physics steps.
/// </summary>
public class En4ShootHand : MonoBehaviour
{
    public GameObject prebaf;//объект выстрела
    public int StartTime=400;//ключ для создания объекта выстрела
    private float Timer;//таймер для выстрела
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        Timer++;
        // Uses equality, so StartTime must be at least 1, or the timer passes it and never fires.
        if (Timer == StartTime)
        {
            Timer = 0;
            var Shoot = Instantiate(prebaf, transform.position + transform.forward, transform.rotation);//призводит выстрел
            // Spread is -4..2 degrees in pitch and -2..2 in yaw.
            Shoot.transform.eulerAngles = new Vector3(transform.eulerAngles.x + Random.Range(-4f, 2f), transform.eulerAngles.y + Random.Range(-2f, 2f), transform.eulerAngles.z);//рандомное смещение острела
        }
    }
}

using UnityEngine;

/// <summary>
/// Enemy health. At 0 or below the object is destroyed; a boss with a VictoryTimer hands it to
/// "Forever" and so starts the level's completion.
/// </summary>
public class StartParametr : MonoBehaviour
{
    public int HitPoint = 100;//здоровье противника
    public int VictoryTimer;//таймер победы, 0 у обычных противников

    void Update()
    {
        if (HitPoint <= 0)//смерть
        {
            if (VictoryTimer != 0)//босс завершает уровень
            {
                GameObject.Find("Forever").transform.GetComponent<MainMenyScr>().VictoryTimer = VictoryTimer;
            }
            Destroy(gameObject);
        }
    }
}

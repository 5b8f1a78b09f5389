using UnityEngine;

/// <summary>
/// Takes DamageNumber health from the StartParametr on ObjName when this object is destroyed.
/// </summary>
public class DMGWhenDestroyed : MonoBehaviour
{
    /// <summary>
    /// The target is found by name, so the scene needs an object with this name.
    /// </summary>
    public string ObjName="Body";//имя первой хп
    public int DamageNumber;//дмг которое накидывается по первому хп
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnDestroy()//при удаления главного объекта
    {
        // OnDestroy also runs on scene unload; Find returns null if the target is already gone,
        // and then nothing is damaged.
        StartParametr P = GameObject.Find(ObjName)?.transform.GetComponent<StartParametr>();//подключает компанент управления сцены(здоровье)
        if (P)//если компанент не равен нулю
        {
            P.HitPoint = P.HitPoint - DamageNumber;//наслает дмг по первому хп
        }
    }
}

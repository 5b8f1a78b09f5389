using UnityEngine;

/// <summary>
/// Spins the object 1 degree per physics step about its local up axis.
/// </summary>
public class EnemyRotate2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {
        transform.Rotate(Vector3.up * 1);//крути!!
    }
}

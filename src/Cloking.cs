using UnityEngine;

/// <summary>
/// Has only an empty Start and does nothing at run time.
/// </summary>
public class Cloking : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

}

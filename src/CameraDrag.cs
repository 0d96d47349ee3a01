using UnityEngine;

/// <summary>
/// Has empty Start and Update and does nothing at run time.
/// </summary>
public class CameraDrag : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

using UnityEngine;

/// <summary>
/// Holds a reference to a text object; it has no behaviour of its own.
/// </summary>
public class OriginContentInput : MonoBehaviour
{
    public GameObject Texts;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
		
    }
}

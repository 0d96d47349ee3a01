/*
 * At start, saves a copy of each material colour on this object's Renderer, in material order.
 */
using UnityEngine;

public class BodyColorSet : MonoBehaviour
{

    public Color[] BodyColor;

    // Use this for initialization
    void Start()
    {
        BodyColor = new Color[GetComponent<Renderer>().materials.Length];
        for (int i = 0; i < BodyColor.Length; i++)
            BodyColor[i] = GetComponent<Renderer>().materials[i].color; //저장
    }
}

using UnityEngine;

/// <summary>
/// An empty component.
/// </summary>
public class ContentInput : MonoBehaviour
{
    // 개체 인풋 클래스스
    }

/*
 * Each time the panel is enabled, it moves to local y 144 and its clip centre to y -144, returning
 * the scrolled view to one fixed starting offset.
 */
using UnityEngine;

public class ContentPanelReset : MonoBehaviour
{
    
    void OnEnable()
    {
        transform.localPosition = new Vector3(transform.localPosition.x, 144, transform.localPosition.z);
        gameObject.GetComponent<UIPanel>().clipRange = new Vector4(gameObject.GetComponent<UIPanel>().clipRange.x, -144, gameObject.GetComponent<UIPanel>().clipRange.z, gameObject.GetComponent<UIPanel>().clipRange.w);
    }
}

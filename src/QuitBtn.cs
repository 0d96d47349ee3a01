/*
 * Opens QuitPopup whenever Escape is pressed, hiding FullLinkPopup if it is assigned. It also
 * provides handlers to quit the app or close the popup.
 */
using UnityEngine;

public class QuitBtn : MonoBehaviour
{
    public GameObject QuitPopup;
    public GameObject FullLinkPopup;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            QuitPopup.SetActive(true);
            if(FullLinkPopup)
                FullLinkPopup.SetActive(false);
        }
    }

    public void QuitAppOn()
    {
        Application.Quit();
    }

    public void QuitPopipOff()
    {

        // Closes whichever object is this button's parent.
        this.transform.parent.gameObject.SetActive(false);
    }
}

/*
 * Dismisses a popup: tapping either the close button or the OK button destroys the popup's
 * GameObject after 0.1 seconds. Title and description are not read here.
 */
using UnityEngine;

public class WOF_InAppPopupScript : MonoBehaviour {
   
    public GameObject m_CloseButton;
    public GameObject m_OkButton;
    public GameObject m_Title;
    public GameObject m_Descriptionl;

    void Start () {
        UIEventListener.Get(m_CloseButton).onClick += this.CloseButtonTap;
        UIEventListener.Get(m_OkButton).onClick += this.OkButtonTap;
    }

    void Update () {
	
	}

    private void CloseButtonTap(GameObject go)
    {
        Destroy(transform.gameObject , 0.1f);
    }

    private void OkButtonTap(GameObject go)
    {
        Destroy(transform.gameObject , 0.1f);
    }
}

using UnityEngine;

/// <summary>
/// Opens and closes a menu canvas (parameters, settings) by activating its own object.
/// </summary>
public class InfoBoxShowHide : MonoBehaviour
{
    public void ShowInfoBox()
    {
        this.gameObject.SetActive(true);
    }
    public void HideInfoBox()
    {
        this.gameObject.SetActive(false);
    }
}

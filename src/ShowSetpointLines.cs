/*
 * Shows or hides each of four setpoint lines, two per switching channel, by passing the bool
 * straight to SetActive. Each method affects only its own line.
 */
using UnityEngine;

public class ShowSetpointLines : MonoBehaviour
{
    /// <summary>
    /// Each method calls SetActive on its field directly, so an unassigned field fails when that
    /// method runs.
    /// </summary>
    public GameObject SetpointLineSSC1SP1;
    public GameObject SetpointLineSSC1SP2;
    public GameObject SetpointLineSSC2SP1;
    public GameObject SetpointLineSSC2SP2;

    public void ShowHideSetpointLineSSC1SP1(bool Status)
    {
        if (Status == true)
        {
            SetpointLineSSC1SP1.SetActive(true);
        }
        else
        {
            SetpointLineSSC1SP1.SetActive(false);
        }
    }
    public void ShowHideSetpointLineSSC1SP2(bool Status)
    {
        if (Status == true)
        {
            SetpointLineSSC1SP2.SetActive(true);
        }
        else
        {
            SetpointLineSSC1SP2.SetActive(false);
        }
    }
    public void ShowHideSetpointLineSSC2SP1(bool Status)
    {
        if (Status == true)
        {
            SetpointLineSSC2SP1.SetActive(true);
        }
        else
        {
            SetpointLineSSC2SP1.SetActive(false);
        }
    }
    public void ShowHideSetpointLineSSC2SP2(bool Status)
    {
        if (Status == true)
        {
            SetpointLineSSC2SP2.SetActive(true);
        }
        else
        {
            SetpointLineSSC2SP2.SetActive(false);
        }
    }
}

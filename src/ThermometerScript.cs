/*
 * Maps a 0..1 slider value to a temperature, pushes it into SensorMainScript, and moves the fluid
 * graphic to the scrollbar handle's height.
 */
using UnityEngine;

public class ThermometerScript : MonoBehaviour
{
    public GameObject MainScriptHolder;

    public GameObject SensorScriptHolder;

    public GameObject ThermometerFluid;

    public GameObject ScrollBarHandle;
    public GameObject ScrollBar;

    public int Temperature;

    // Use this for initialization
    void Start()
    {
        // 0.375 makes the starting temperature 25.
        UpdateThermometer(0.375f);
    }

    public void UpdateThermometer(float Value)
    {
        // The fluid follows the handle's current position rather than Value.
        ThermometerFluid.transform.localPosition = new Vector3(0, ScrollBarHandle.transform.localPosition.y, 0);
        // Maps 0..1 to -50..150; for example, 0.375 * 200 = 75, minus 50 gives 25.
        Temperature = Mathf.RoundToInt(Value * 200) - 50;
        SensorScriptHolder.GetComponent<SensorMainScript>().TEMPERATURE_MEASURE = Temperature;
    }
    public void HideThermometer()
    {
        this.gameObject.SetActive(false);
    }
    public void ShowThermometer()
    {
        this.gameObject.SetActive(true);
    }
}

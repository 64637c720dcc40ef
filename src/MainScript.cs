using UnityEngine;

/// <summary>
/// Scene-level script: turns the blue object's distance to the sensor face into the analog value,
/// connects the sensor to the IO-Link master and keeps the tutorial's page number.
/// </summary>
public class MainScript : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public GameObject BlueObject;
    public Canvas canvas;

    public int TutorialTextActualPage;

    // Sensor face in design units (positions divided by canvas.scaleFactor, as in PlayActions).
    float SensorFaceX = 700;
    float SensorFaceY = 420;

    // Update is called once per frame
    void Update()
    {
        float x = BlueObject.transform.position.x / canvas.scaleFactor - SensorFaceX;
        float y = BlueObject.transform.position.y / canvas.scaleFactor - SensorFaceY;
        // 40,000,000 over the squared distance: 200 units give 1000, the default set point. Kept
        // at most 65535, the 16 bits of the process data.
        SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE = Mathf.RoundToInt(Mathf.Min(40000000f / (x * x + y * y), 65535));
    }

    public void ConnectToIOLinkMaster()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster = true;
    }
}

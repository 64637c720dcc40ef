using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Shared signal board. The other sensor components read and write these public fields each frame,
/// so the result depends on the order in which their Updates run.
/// </summary>
public class SensorMainScript : MonoBehaviour
{
    public int ANALOG_VALUE;
    public int TRIMMERVALUE;
    public int TEMPERATURE_MEASURE;
    public int ADC_VALUE;

    public bool SO1;
    public bool SO2;
    public bool SSC1;
    public bool SSC2;
    /// <summary>
    /// Percentage safety margins computed by the SSC components; the matching _STATUS flags are the
    /// hysteresis-filtered result.
    /// </summary>
    public int SSC1SAFE;
    public int SSC2SAFE;
    public bool SSC1SAFE_STATUS;
    public bool SSC2SAFE_STATUS;
    public bool DA1;
    public bool DA2;
    public bool TA;

    public bool MUX1;
    public bool MUX2;

    public bool EXT_INPUT;
    public bool LOGIC_INPUT;

    //LED
    public bool YellowLED;
    public bool GreenLED;

    //PINS
    public bool PIN2;
    public bool PIN4;
    /// <summary>
    /// Packed IO-Link process data word built by SensorOutput1.
    /// </summary>
    public int PIN4_IOlink;


    public bool IsConnectedToMaster;

    /// <summary>
    /// Rows of the parameter table (SensorParameterList) that the components name.
    /// </summary>
    public enum Name
    {
        SSC_SELECT = 58, // teach-in channel: 0 or 1 SSC1, 2 SSC2, 255 both
        SSC1_SETPOINTS = 60,
        SSC1_MODE = 61,
        SSC2_SETPOINTS = 62,
        SSC2_MODE = 63,
        TEMPERATURE_LIMITS = 72, // 1 high, 2 low
        SSC2_SAFE_LIMIT = 73
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

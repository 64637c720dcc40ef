/*
 * Derives the first output pin each frame from SO1 according to the stage mode in row 64. While
 * the sensor is connected to the master, it also packs the analog value and selected switching
 * signals into one integer for the process data. Inputs are copied from SensorMainScript first,
 * and PIN4 and PIN4_IOlink are both written back to it at the end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SensorOutput1 : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool PIN4;
    private int PIN4_IOlink;
    private bool SO1;
    private bool SO2;
    private bool SSC1;
    private bool SSC2;
    private bool DA1;
    private bool DA2;
    private bool TA;
    private bool IsConnectedToMaster;
    private int ANALOG_VALUE;
    private int StageMode;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();

        // The packed word is cleared every frame, so a sensor not connected to the master
        // publishes 0 rather than the last packed value.
        PIN4_IOlink = 0;

        SO1 = SensorScriptHolder.GetComponent<SensorMainScript>().SO1;
        SO2 = SensorScriptHolder.GetComponent<SensorMainScript>().SO2;
        SSC1 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1;
        SSC2 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2;
        DA1 = SensorScriptHolder.GetComponent<SensorMainScript>().DA1;
        DA2 = SensorScriptHolder.GetComponent<SensorMainScript>().DA2;
        TA = SensorScriptHolder.GetComponent<SensorMainScript>().TA;
        IsConnectedToMaster = SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster;
        ANALOG_VALUE = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;

        // Stage modes 1 to 3 all pass SO1 to the pin. Mode 0 forces it low, and other values keep
        // its last state.
        switch (StageMode)
        {
            case 0:
                PIN4 = false;
                break;
            case 1:
                PIN4 = SO1;
                break;
            case 2:
                PIN4 = SO1;
                break;
            case 3:
                PIN4 = SO1;
                break;
            default: break;
        }
        if(IsConnectedToMaster)
        {
            // When enabled, the analog value goes to bits 16 and up, leaving the lower 16 bits
            // free for flags; for example, ANALOG_VALUE 1000 gives 65536000. Values of 32768 or
            // more reach bit 31 and make the int negative.
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 1] == 1)
            {
                PIN4_IOlink = ANALOG_VALUE;
                PIN4_IOlink <<= 16;
            }
            else
            {
                PIN4_IOlink = 0;
            }

            // Each enabled flag adds one distinct bit: SO1 bit 0, SO2 bit 1, SSC1 bit 8, SSC2 bit
            // 9, DA1 bit 10, DA2 bit 11 and TA bit 12. Since these bits start at 0, adding equals
            // setting them. With the default table and only SO1 true, the 1000 example becomes
            // 65536001.
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 2] == 1 && SO1)
            {

                PIN4_IOlink = PIN4_IOlink + 1;
            }
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 3] == 1 && SO2)
            {

                PIN4_IOlink = PIN4_IOlink + 2;
            }
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 4] == 1 && SSC1)
            {
                PIN4_IOlink = PIN4_IOlink + 256;
            }
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 5] == 1 && SSC2)
            {
                PIN4_IOlink = PIN4_IOlink + 512;
            }
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 6] == 1 && DA1)
            {
                PIN4_IOlink = PIN4_IOlink + 1024;
            }
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 7] == 1 && DA2)
            {
                PIN4_IOlink = PIN4_IOlink + 2048;
            }
            if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 8] == 1 && TA)
            {
                PIN4_IOlink = PIN4_IOlink + 4096;
            }
        }



        SensorScriptHolder.GetComponent<SensorMainScript>().PIN4 = PIN4;
        SensorScriptHolder.GetComponent<SensorMainScript>().PIN4_IOlink = PIN4_IOlink;

    }

    public void UpdateParameters()
    {
        StageMode = (int) SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 1];


    }
}

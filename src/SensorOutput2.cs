/*
 * Sets the second pin from SO2 for stage modes 1 to 3 and clears the external and logic inputs in
 * SensorMainScript. Modes 4 to 6 only read PIN2 back and write nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SensorOutput2 : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool PIN2;
    private bool EXT_INPUT;
    private bool LOGIC_INPUT;
    private bool SO2;
    private int StageMode;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        SO2 = SensorScriptHolder.GetComponent<SensorMainScript>().SO2;

        switch (StageMode)
        {
            case 0:
                PIN2 = false;
                break;
            case 1:
                PIN2 = SO2;
                break;
            case 2:
                PIN2 = SO2;
                break;
            case 3:
                PIN2 = SO2;
                break;
            case 4:
                PIN2 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN2;
                break;
            case 5:
                PIN2 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN2;
                break;
            case 6:
                PIN2 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN2;
                break;
            default: break;
        }

        // Below mode 4 the pin is an output set here. For modes 4 to 6, PIN2, EXT_INPUT and
        // LOGIC_INPUT in SensorMainScript are left as they are. Negative modes also take this path
        // and write the last PIN2.
        if (StageMode < 4)
        {
            SensorScriptHolder.GetComponent<SensorMainScript>().PIN2 = PIN2;
            SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = false;
            SensorScriptHolder.GetComponent<SensorMainScript>().LOGIC_INPUT = false;
        }



    }

    public void UpdateParameters()
    {
        StageMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 1];


    }
}

using UnityEngine;

/// <summary>
/// Wiring schematic: its button drives pin 2. When output 2 is an input (stage modes 4 to 6) the
/// button is the external input, the logic input or the teach-in wire.
/// </summary>
public class SchematicsController : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    public void ButtonHighPressed(bool Status)
    {
        // In output modes SensorOutput2 writes PIN2 again on its next Update.
        SensorScriptHolder.GetComponent<SensorMainScript>().PIN2 = Status;

        switch ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 1])
        {
            case 4:
                SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT = Status;
                break;
            case 5:
                SensorScriptHolder.GetComponent<SensorMainScript>().LOGIC_INPUT = Status;
                break;
            case 6:
                SensorScriptHolder.GetComponent<SensorTeach>().TeachInButtonPressed(Status);
                break;
            default: break;
        }
    }
}

/*
 * Each frame this class refreshes the selected channel and the current analog value, then advances
 * a timed state machine driven by a wired teach button. Holding the button starts a timer.
 * Releasing it 3 to 6 seconds later stores the current analog value as SSC1 setpoint 1 and shows a
 * success state for 4 seconds; releasing at any other time returns to IDLE. The public
 * single-value and two-value teach methods write setpoints into the shared parameter list for
 * channel 1, channel 2 or both. For the two-value methods, TP1 must be called before TP2, since
 * TP2 combines the stored first point with the current reading.
 */
using UnityEngine;
using UnityEngine.UI;

public class SensorTeach : MonoBehaviour
{
    //INPUTS
    public GameObject SensorScriptHolder;

    //OUTPUTS
    public string Wire_Teach_State = "IDLE";

    //INTERNAL VARIABLES
    int ANALOG_VALUE;
    /// <summary>
    /// 0 or 1 targets channel 1, 2 targets channel 2, and 255 targets both. Any other value writes
    /// nothing, although the two-value methods still read channel 2's mode for it.
    /// </summary>
    int TeachinSelect;

    /// <summary>
    /// Press time drives the held-button phases; ButtonPressedEndTimer times the 4 second success
    /// display.
    /// </summary>
    float ButtonPressedTimer;
    float ButtonPressedEndTimer;
    float DeltaTime;
    /// <summary>
    /// True only while the button is held, between a press and a release.
    /// </summary>
    bool TimerRunning;

    /// <summary>
    /// First and second teach points; they persist between calls so TP1 and TP2 can be taught at
    /// separate moments.
    /// </summary>
    int SP1TP1;
    int SP1TP2;
    int SP2TP1;
    int SP2TP2;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The teach methods write the ANALOG_VALUE cached here in the latest Update, not a fresh
        // reading.
        UpdateParameters();
        TeachRun();
    }

    public void TeachRun()
    {
        // Elapsed hold time selects the state: under 3 s WAIT1, 3 to 6 READY_TO_TRIG, 6 to 10
        // WAIT2, 10 to 12 RANOUT, past 12 IDLE. The exact boundaries match no range, so the
        // previous state is kept for that frame.
        if (TimerRunning)
        {
            DeltaTime = Time.time - ButtonPressedTimer;
            if (DeltaTime < 3)
            {
                Wire_Teach_State = "WAIT1";
            }
            if (DeltaTime > 3 && DeltaTime < 6)
            {
                Wire_Teach_State = "READY_TO_TRIG";
            }
            if (DeltaTime > 6 && DeltaTime < 10)
            {
                Wire_Teach_State = "WAIT2";
            }
            if (DeltaTime > 10 && DeltaTime < 12)
            {
                Wire_Teach_State = "RANOUT";
            }
            if (DeltaTime > 12)
            {
                Wire_Teach_State = "IDLE";
            }
        }

        // TimerRunning is false after a release, so only this block moves BLINK_SUCCES back to
        // IDLE, 4 s after the release.
        if (Wire_Teach_State == "BLINK_SUCCES")
        {
            DeltaTime = Time.time - ButtonPressedEndTimer;
            if (DeltaTime > 4)
            {
                Wire_Teach_State = "IDLE";
            }
        }
    }

    /// <summary>
    /// A press restarts the timer from now. On a release, a state becomes IDLE or BLINK_SUCCES,
    /// which no later check matches, so only one transition happens.
    /// </summary>
    public void TeachInButtonPressed(bool Status)
    {
        if (Status)
        {
            ButtonPressedTimer = Time.time;
            TimerRunning = true;
        }
        if (!Status)
        {
            // The timer stops first so TeachRun cannot overwrite the state resolved below on the
            // next frame.
            TimerRunning = false;
            if (Wire_Teach_State == "WAIT1")
            {
                Wire_Teach_State = "IDLE";
            }
            if (Wire_Teach_State == "READY_TO_TRIG")
            {
                // Only a release in the 3 to 6 s window teaches, and it always writes SSC1
                // setpoint 1, whatever TeachinSelect is.
                SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 1] = ANALOG_VALUE;
                Wire_Teach_State = "BLINK_SUCCES";
                ButtonPressedEndTimer = Time.time;
            }
            if (Wire_Teach_State == "WAIT2")
            {
                Wire_Teach_State = "IDLE";
            }
            if (Wire_Teach_State == "RANOUT")
            {
                Wire_Teach_State = "IDLE";
            }
        }
    }

    /// <summary>
    /// The cached reading becomes setpoint 1 directly, without midpoint or hysteresis.
    /// </summary>
    public void SP1SingleValueTeach()
    {
        if ((TeachinSelect == 0) || (TeachinSelect == 1) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 1] = ANALOG_VALUE;
        }
        if ((TeachinSelect == 2) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SETPOINTS, 1] = ANALOG_VALUE;
        }
    }

    public void SP2SingleValueTeach()
    {
        if ((TeachinSelect == 0) || (TeachinSelect == 1) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 2] = ANALOG_VALUE;
        }
        if ((TeachinSelect == 2) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SETPOINTS, 2] = ANALOG_VALUE;
        }
    }

    public void SP1TwoValueTeachTP1()
    {
        SP1TP1 = ANALOG_VALUE;
    }

    /// <summary>
    /// Uses the mode and hysteresis of the channel being taught. For 255, channel 1's values are
    /// used and the result goes to both channels.
    /// </summary>
    public void SP1TwoValueTeachTP2()
    {
        int SP1_Calc = 0;
        int Mode = 0;
        int Hysteresis = 0;
        SP1TP2 = ANALOG_VALUE;
        if ((TeachinSelect == 0) || (TeachinSelect == 1) || (TeachinSelect == 255))
        {
            Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2];
            Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 3];

        }
        else
        {
            Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 2];
            Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 3];
        }
        if (Mode == 1)
        {
            // The setpoint is the midpoint of the two points, moved up by half the hysteresis
            // percentage of their distance, e.g. 100 and 200 at 20% gives 150 + 10 = 160.
            SP1_Calc = ((SP1TP2 - SP1TP1) / 2) + SP1TP1 + ((((SP1TP2 - SP1TP1) * Hysteresis) / 100) / 2);
        }
        else
        {
            // Other modes use the plain midpoint with integer division: 100 and 201 give 50 + 100
            // = 150. Reversed points also work: 200 and 100 give -50 + 200 = 150.
            SP1_Calc = ((SP1TP2 - SP1TP1) / 2) + SP1TP1;
        }

        if ((TeachinSelect == 0) || (TeachinSelect == 1) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 1] = SP1_Calc;
        }
        if ((TeachinSelect == 2) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SETPOINTS, 1] = SP1_Calc;
        }
    }

    public void SP2TwoValueTeachTP1()
    {
        SP2TP1 = ANALOG_VALUE;
    }

    /// <summary>
    /// Mirrors SP1TwoValueTeachTP2 for setpoint 2, with the same formula and channel selection.
    /// </summary>
    public void SP2TwoValueTeachTP2()
    {
        int SP2_Calc = 0;
        int Mode = 0;
        int Hysteresis = 0;
        SP2TP2 = ANALOG_VALUE;
        if ((TeachinSelect == 0) || (TeachinSelect == 1) || (TeachinSelect == 255))
        {
            Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2];
            Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 3];
        }
        else
        {
            Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 2];
            Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 3];
        }
        if (Mode == 1)
        {
            // When TP2 is below TP1 the shift is negative too. TP1 300, TP2 100 and hysteresis 10
            // give -100 + 300 - 10 = 190.
            SP2_Calc = ((SP2TP2 - SP2TP1) / 2) + SP2TP1 + ((((SP2TP2 - SP2TP1) * Hysteresis) / 100) / 2);
        }
        else
        {
            SP2_Calc = ((SP2TP2 - SP2TP1) / 2) + SP2TP1;
        }

        if ((TeachinSelect == 0) || (TeachinSelect == 1) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 2] = SP2_Calc;
        }
        if ((TeachinSelect == 2) || (TeachinSelect == 255))
        {
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SETPOINTS, 2] = SP2_Calc;
        }
    }

    public void UpdateParameters()
    {
        // Column 0 of the SSC_SELECT row holds the channel choice.
        TeachinSelect = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC_SELECT, 0];
        ANALOG_VALUE = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;
    }
}

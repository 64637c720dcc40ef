using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Per frame, builds switching output SO1 from a selectable source, a logic stage with MUX2, a
/// timer stage and an inverter, and writes MUX1 and SO1 back to SensorMainScript.
/// </summary>
public class SensorChannel1 : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    /// <summary>
    /// True while a started delay has not yet run out; SensorLEDController then flashes yellow.
    /// </summary>
    public bool LEDFlashing;

    private bool SO1;
    private bool SSC1;
    private bool SSC2;
    private bool DA1;
    private bool DA2;
    private bool TA;
    private bool EXT_INPUT;

    private bool MUX1;
    private bool MUX2;
    private bool LOGIC;
    private bool TIMER;
    private int Configuration;
    private int TimerMode;   
    private float Delay;
    private int TimerScale;
    private int Logic;
    private int Inverter;
    private bool TimerRunning;
    private float StartTime;

    void Start()
    {
        
    }

    void Update()
    {
        // Parameters are reread every frame, so changes to the parameter table take effect on the
        // next Update without a restart.
        UpdateParameters();
        SSC1 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1;
        SSC2 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2;
        DA1 = SensorScriptHolder.GetComponent<SensorMainScript>().DA1;
        DA2 = SensorScriptHolder.GetComponent<SensorMainScript>().DA2;
        TA = SensorScriptHolder.GetComponent<SensorMainScript>().TA;
        EXT_INPUT = SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT;
        MUX2 = SensorScriptHolder.GetComponent<SensorMainScript>().MUX2;

        // Configuration picks the MUX1 source; any value outside 0..6 leaves MUX1 at its value
        // from the previous frame.
        switch (Configuration)
        {
            case 0:
                MUX1 = false;
                break;
            case 1:
                MUX1 = SSC1;
                break;
            case 2:
                MUX1 = SSC2;
                break;
            case 3:
                MUX1 = DA1;
                break;
            case 4:
                MUX1 = DA2;
                break;
            case 5:
                MUX1 = TA;
                break;
            case 6:
                MUX1 = EXT_INPUT;
                break;
            default: break;
        }
        // MUX1 is published before the logic stage so other components see the selected source
        // even when the logic or timer stage changes the output.
        SensorScriptHolder.GetComponent<SensorMainScript>().MUX1 = MUX1;

        // Logic 0 passes MUX1 through, 1 is AND, 2 is OR, 3 is XOR with MUX2; other values keep
        // LOGIC from the previous frame.
        switch (Logic)
        {
            case 0:
                LOGIC = MUX1;
                break;
            case 1:                
                if (MUX2 && MUX1)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
             case 2:
                if (MUX2 || MUX1)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
             // Exclusive or: true only when exactly one of MUX2 and MUX1 is set.
             case 3:
                if(MUX2 || MUX1)
                {
                    if (MUX2 == MUX1)
                    {
                        LOGIC = false;
                    }
                    else
                    {
                        LOGIC = true;
                    }
                }
                else
                {
                    LOGIC = false;
                }
                break;
        }
        // TimerMode 0 passes LOGIC straight through; modes 1 to 5 use StartTime and TimerRunning,
        // which persist across frames, so switching mode mid-run can inherit a running timer.
        switch (TimerMode)
        {
            case 0:
                TIMER = LOGIC;
                break;
            // On-delay: TIMER goes true only after LOGIC has stayed true for longer than Delay
            // seconds, and drops at once when LOGIC falls.
            case 1:

                if (LOGIC && !TimerRunning)
                {
                    StartTime = Time.time;// time at instance 
                    TimerRunning = true;
                }

                if (TimerRunning && (Time.time - StartTime) > Delay)
                {
                    TIMER = true;
                }

                // This check runs last so a false LOGIC always resets the timer and the output in
                // the same frame.
                if (!LOGIC)
                {
                    TimerRunning = false;
                    TIMER = false;
                }
                break;
            // Off-delay: TIMER follows a rising LOGIC at once and stays true until LOGIC has been
            // false for longer than Delay.
            case 2:
                if (!LOGIC && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                    }
                }

                if (LOGIC)
                {
                    TimerRunning = false;
                    TIMER = true;
                }
                break;
            // On/off delay: both edges are delayed by Delay; a timer started for one edge is
            // cancelled if LOGIC returns to match TIMER before it expires.
            case 3:
                

                // start timer if logic rising edge
                if (LOGIC && !TIMER && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }
                // start timer if logic falling edge
                if (!LOGIC && TIMER && !TimerRunning)
                {
                    StartTime = Time.time;
                    TimerRunning = true;
                }
                
                if (TimerRunning)
                {
                    // cancel timer if logic opposite value reached
                    if (!LOGIC && !TIMER)
                    {
                        TimerRunning = false;
                    }
                    if (LOGIC && TIMER)
                    {
                        TimerRunning = false;
                    }

                    if (LOGIC && !TIMER && (Time.time - StartTime) > Delay)
                    {

                        TIMER = true;
                        TimerRunning = false;
                    }
                    if (!LOGIC && TIMER && (Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                        TimerRunning = false;
                    }

                }
                break;
            // One-shot on the rising side: TIMER goes true when LOGIC rises and is forced false
            // after Delay even while LOGIC stays true; it cannot retrigger until LOGIC falls.
            case 4:
                
                if (LOGIC && !TimerRunning)
                {
                    TIMER = true;
                    StartTime = Time.time;// time at instance 
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                    }
                }

                if (!LOGIC)
                {
                    TIMER = false;
                    TimerRunning = false;
                }
                break;
            // One-shot on the falling side: TIMER pulses true for Delay seconds after LOGIC goes
            // false and is cleared as soon as LOGIC is true.
            case 5:
                
                if (!LOGIC && !TimerRunning)
                {
                    TIMER = true;
                    StartTime = Time.time;
                    TimerRunning = true;
                }

                if (TimerRunning)
                {
                    if ((Time.time - StartTime) > Delay)
                    {
                        TIMER = false;
                    }
                }
                    
                if (LOGIC)
                {
                    TIMER = false;
                    TimerRunning = false;
                }
                break;
        }

        LEDFlashing = TimerRunning && (Time.time - StartTime) <= Delay;

        // Inverter 1 negates the timer output; any other value leaves SO1 unchanged from the
        // previous frame.
        switch (Inverter)
        {
            case 0:
                SO1 = TIMER;
                break;
            case 1:
                SO1 = !TIMER;
                break;

        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SO1 = SO1;

    }

    /// <summary>
    /// Reads the output 1 parameter row; Delay is converted to seconds according to TimerScale.
    /// </summary>
    public void UpdateParameters()
    {
        Configuration = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 2];
        TimerMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 3];
        // The raw timer value is truncated to an integer before scaling, so fractional units are
        // not kept.
        Delay = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 5];
        TimerScale = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4];
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 7];
        Inverter = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 8];
        // TimerScale 0 treats the value as milliseconds (value 1 gives 0.001 s), 1 as seconds and
        // 2 as minutes (value 1 gives 60 s); other values leave the raw number as seconds.
        switch (TimerScale)
        {
            case 0:
                Delay = Delay / 1000;
                break;
            case 1:
                break;
            case 2:
                Delay = Delay * 60;
                break;
            default: break;
        }

    }
}

/*
 * Computes the second switching output each frame as a chain of stages. A selector picks one
 * shared signal as MUX2, a logic stage combines it with MUX1, a timer stage delays or shapes the
 * result against Time.time, and an optional inverter yields SO2. Settings are re-read from row 65
 * of the parameter table at the start of every Update. Inputs come from the SensorMainScript on
 * the holder object, and MUX2 and SO2 are written back to it. TimerRunning, StartTime and the
 * previous TIMER value persist between frames and carry the timer state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SensorChannel2 : MonoBehaviour
{
    /// <summary>
    /// Object carrying SensorMainScript and SensorParameterList; every read and write in this class
    /// goes through its components, so it must be assigned before the first Update.
    /// </summary>
    public GameObject SensorScriptHolder;












    private bool SO2;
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
        // Parameters are read first, so a changed Delay, mode or selector applies in this same
        // frame. Values that other components write to SensorMainScript this frame are seen only
        // if those components update earlier, which Unity does not order by default.
        UpdateParameters();
        SSC1 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1;
        SSC2 = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2;
        DA1 = SensorScriptHolder.GetComponent<SensorMainScript>().DA1;
        DA2 = SensorScriptHolder.GetComponent<SensorMainScript>().DA2;
        TA = SensorScriptHolder.GetComponent<SensorMainScript>().TA;
        EXT_INPUT = SensorScriptHolder.GetComponent<SensorMainScript>().EXT_INPUT;
        MUX1 = SensorScriptHolder.GetComponent<SensorMainScript>().MUX1;

        // Configuration picks the MUX2 source: 0 forces false and 1 to 6 pick a shared signal. Any
        // other value leaves MUX2 at its last value.
        switch (Configuration)
        {
            case 0:
                MUX2 = false;
                break;
            case 1:
                MUX2 = SSC1;
                break;
            case 2:
                MUX2 = SSC2;
                break;
            case 3:
                MUX2 = DA1;
                break;
            case 4:
                MUX2 = DA2;
                break;
            case 5:
                MUX2 = TA;
                break;
            case 6:
                MUX2 = EXT_INPUT;
                break;
            default: break;
        }
        SensorScriptHolder.GetComponent<SensorMainScript>().MUX2 = MUX2;

        // Logic 0 passes MUX2 through, 1 is AND and 2 is OR with MUX1. Logic 3 is exclusive OR,
        // true only when exactly one input is true. Other values keep LOGIC from the previous
        // frame.
        switch (Logic)
        {
            case 0:
                LOGIC = MUX2;
                break;
            case 1:                
                if (MUX1 && MUX2)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
             case 2:
                if (MUX1 || MUX2)
                {
                    LOGIC = true;
                }
                else
                {
                    LOGIC = false;
                }
                break;
             case 3:
                if(MUX1 || MUX2)
                {
                    if (MUX1 == MUX2)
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
        switch (TimerMode)
        {
            case 0:
                TIMER = LOGIC;
                break;
            case 1:

                // On-delay: timing starts when LOGIC turns true, and TIMER follows only once the
                // elapsed time strictly exceeds Delay. With Delay 0 the output rises on the next
                // frame, since the start frame measures 0.
                if (LOGIC && !TimerRunning)
                {
                    StartTime = Time.time;// time at instance 
                    TimerRunning = true;
                }

                if (TimerRunning && (Time.time - StartTime) > Delay)
                {
                    TIMER = true;
                }


                // A false LOGIC drops TIMER at once and stops timing, so a true pulse shorter than
                // Delay never reaches the output.
                if (!LOGIC)
                {
                    TimerRunning = false;
                    TIMER = false;
                }
                break;
            case 2:
                // Off-delay: TIMER rises immediately with LOGIC and falls only once LOGIC has
                // stayed false for longer than Delay.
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
            // Delays both edges: TIMER copies LOGIC only after LOGIC has held its new value longer
            // than Delay. For example, with Delay 2 a true LOGIC lasting 1.5 s has its timer
            // cancelled when LOGIC returns to false, and TIMER never changes.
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

                    // A completed delay copies LOGIC into TIMER and clears TimerRunning, so the
                    // next edge can start a fresh timer.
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
            // One-shot pulse: a rising LOGIC sets TIMER true for Delay seconds. TimerRunning stays
            // set while LOGIC holds, so a long true input gives a single pulse and no retrigger
            // until LOGIC falls.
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
            // Mirror of mode 4 for a false LOGIC: TIMER pulses true for Delay seconds after LOGIC
            // turns false. A true LOGIC clears TIMER and rearms the pulse.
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

        switch (Inverter)
        {
            case 0:
                SO2 = TIMER;
                break;
            case 1:
                SO2 = !TIMER;
                break;

        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SO2 = SO2;




    }

    /// <summary>
    /// Each boxed entry of row 65 is cast to int, so every entry read here must hold an int or the
    /// cast throws. TimerScale then converts Delay to seconds: 0 divides by 1000 (value 1 gives
    /// 0.001 s), 1 keeps it, and 2 multiplies by 60 (value 1 gives 60 s). Other scales keep the raw
    /// value.
    /// </summary>
    public void UpdateParameters()
    {
        Configuration = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 2];
        TimerMode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 3];
        Delay = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 5];
        TimerScale = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 4];
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 7];
        Inverter = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 8];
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

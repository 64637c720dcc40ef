/*
 * Drives the yellow and green indicator flags in SensorMainScript from the sensor's state each
 * frame. One method picks the light pattern by priority: a zero indication setting turns both
 * lights off, and a running wire teach sets a yellow duty cycle. Otherwise the connection to the
 * master chooses between blinking and steady green, while the channel timer or PIN4 drives yellow.
 * Blink phases are timed against Time.time through yellow_counter and green_counter, which persist
 * between frames. The chosen states are written out through the four turn-on and turn-off helpers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SensorLEDController : MonoBehaviour
{

    public GameObject SensorScriptHolder;
    private bool YELLOWLED;
    private bool GREENLED;
    public bool TimerRunning;
    public bool IsConnectedToMaster;
 
    private int LedIndication;

    /// <summary>
    /// Time.time at which the current yellow or green blink phase began; it is compared with the
    /// current time to decide when to switch.
    /// </summary>
    private float yellow_counter;
    private float green_counter;
    private bool green_state;
    private bool yellow_state;
    /// <summary>
    /// Half period of the timer blink in seconds, clamped to between 0.025 and 0.1 before use.
    /// </summary>
    private float timer_flash_value;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        LC_RunLEDController();
        // These two are refreshed after LC_RunLEDController, so the LED logic in each frame sees
        // the values copied in the previous frame.
        TimerRunning = SensorScriptHolder.GetComponent<SensorChannel1>().LEDFlashing;
        IsConnectedToMaster = SensorScriptHolder.GetComponent<SensorMainScript>().IsConnectedToMaster;





    }

    public void UpdateParameters()
    {
        // Row 78 enables the indicators; a value of 0 turns both LEDs off in LC_RunLEDController.
        LedIndication = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[78, 0];

    }

    public void LC_RunLEDController()
    {
        bool E_FLASHING = false;
        // SAFE is the channel 1 status that SensorQoR derives with hysteresis from the 0 to 255
        // margin.
        bool SAFE = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1SAFE_STATUS;
        bool PIN4 = SensorScriptHolder.GetComponent<SensorMainScript>().PIN4;
        // Timer length from row 64 is read on every call. The unit in row 64 column 4 is applied
        // later, when the blink rate is derived.
        int TIMER_VALUE = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 5];
        float Yellow_Led_High_Time=0;
        float Yellow_Led_Total_Time=0;

        float Green_Led_High_Time_CONNECTED_SAFE = 0.1f;
        float Green_Led_Total_Time_CONNECTED_SAFE = 0.9f;


        float Yellow_Led_Flash_2 = 0.05f;

        // The teach state is compared by exact string, and any value other than IDLE enters the
        // teach branch.
        string WireTeachState = SensorScriptHolder.GetComponent<SensorTeach>().Wire_Teach_State;

        // Indication off overrides everything, including the teach display. Returning here also
        // leaves the blink counters untouched.
        if (LedIndication == 0)
        {
            LC_TurnOffGreenLED();
            LC_TurnOffYellowLED();
            return;
        }

        // A teach state other than IDLE takes priority over the connection and timer patterns.
        // Yellow is on for the high time at the start of each total period: WAIT1 and WAIT2 give
        // 0.1 s on per 1 s, and READY_TO_TRIG gives 0.9 s per 1 s. Green is not touched in this
        // branch and keeps its last state.
        if (WireTeachState != "IDLE")
        {
            if (WireTeachState == "WAIT1" || WireTeachState == "WAIT2")
            {
                Yellow_Led_High_Time = 0.1f;
                Yellow_Led_Total_Time = 1;
            }
            if (WireTeachState == "READY_TO_TRIG")
            {
                Yellow_Led_High_Time = 0.9f;
                Yellow_Led_Total_Time = 1;
            }
            if (WireTeachState == "RANOUT")
            {
                Yellow_Led_High_Time = 0.05f;
                Yellow_Led_Total_Time = 0.1f;
            }
            if (WireTeachState == "BLINK_SUCCES")
            {
                Yellow_Led_High_Time = 0.25f;
                Yellow_Led_Total_Time = 0.5f;
            }

            // A non-IDLE state not listed above leaves both times at 0, so yellow stays off and
            // the counter resets every frame.
            if (Time.time - yellow_counter < Yellow_Led_High_Time)
            {
                yellow_state = true;
            }
            else
            {
                yellow_state = false;
            }

            // The period restarts at the current time rather than by adding the total, so each
            // period can run over by up to one frame.
            if (Time.time - yellow_counter >= Yellow_Led_Total_Time)
            {
                yellow_counter = Time.time;
            }





        }
        else if (E_FLASHING)
        {
            if (Time.time - yellow_counter >= Yellow_Led_Flash_2)
            {
                yellow_counter = Time.time;
                if (yellow_state)
                {
                    yellow_state = false;
                }
                else
                {
                    yellow_state = true;
                }
            }

            if (IsConnectedToMaster)
            {
                if (SAFE)
                {
                    if (green_state)
                    {
                        if (Time.time - green_counter >= Green_Led_Total_Time_CONNECTED_SAFE)
                        {
                            green_state = false;
                            green_counter = Time.time;
                        }

                    }
                    else
                    {
                        if (Time.time - green_counter >= Green_Led_High_Time_CONNECTED_SAFE)
                        {
                            green_state = true;
                            green_counter = Time.time;
                        }
                    }
                }
                else
                {
                    if (green_state)
                    {
                        if (Time.time - green_counter >= Green_Led_High_Time_CONNECTED_SAFE)
                        {
                            green_state = false;
                            green_counter = Time.time;
                        }

                    }
                    else
                    {
                        if (Time.time - green_counter >= Green_Led_Total_Time_CONNECTED_SAFE)
                        {
                            green_state = true;
                            green_counter = Time.time;
                        }
                    }
                }
            }
            else
            {
                if (SAFE)
                {
                    green_state = true;
                }
                else
                {
                    green_state = false;
                }
            }
        }
        else if (IsConnectedToMaster)
        {
            if (SAFE)
            {
                if (green_state)
                {
                    if (Time.time - green_counter >= Green_Led_Total_Time_CONNECTED_SAFE)
                    {
                        green_state = false;
                        green_counter = Time.time;
                    }

                }
                else
                {
                    if (Time.time - green_counter >= Green_Led_High_Time_CONNECTED_SAFE)
                    {
                        green_state = true;
                        green_counter = Time.time;
                    }
                }
            }
            else
            {
                if (green_state)
                {
                    if (Time.time - green_counter >= Green_Led_High_Time_CONNECTED_SAFE)
                    {
                        green_state = false;
                        green_counter = Time.time;
                    }

                }
                else
                {
                    if (Time.time - green_counter >= Green_Led_Total_Time_CONNECTED_SAFE)
                    {
                        green_state = true;
                        green_counter = Time.time;
                    }
                }
            }

            // While the channel timer runs, yellow toggles every timer_flash_value seconds, giving
            // equal on and off times. Otherwise yellow mirrors output PIN4.
            if (TimerRunning)
            {
                if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4]==0)
                {
                    // A hundredth of the timer's length in seconds, computed in float. For example
                    // TIMER_VALUE 1 in minutes gives 60000/100/1000 = 0.6, clamped below to 0.1.
                    timer_flash_value = TIMER_VALUE / 100f / 1000;
                }
                else if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4] == 1)
                {
                    // In the seconds unit the half period is a hundredth of the value, so 5 gives
                    // 0.05 s. The else branch treats the value as minutes.
                    timer_flash_value = TIMER_VALUE * 1000f / 100 / 1000;
                }
                else
                {
                    timer_flash_value = TIMER_VALUE * 60f * 1000 / 100 / 1000;

                }
                // The clamp keeps each toggle between 0.025 s and 0.1 s, so a full on-off cycle
                // lasts 0.05 to 0.2 s whatever the timer length.
                if (timer_flash_value < 0.025f)
                {
                    timer_flash_value = 0.025f;
                }
                if (timer_flash_value > 0.1f)
                {
                    timer_flash_value = 0.1f;
                }

                if (Time.time - yellow_counter >= timer_flash_value)
                {
                    yellow_counter = Time.time;
                    if (yellow_state)
                    {
                        yellow_state = false;
                    }
                    else
                    {
                        yellow_state = true;
                    }
                }
            }
            else
            {
                if (PIN4)
                {
                    yellow_state = true;
                }
                else
                {
                    yellow_state = false;
                }
            }
        }
        else
        {
            // Not connected: the same timer and PIN4 rules drive yellow, but green shows SAFE
            // steadily instead of blinking.
            if (TimerRunning)
            {
                if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4] == 0)
                {
                    timer_flash_value = TIMER_VALUE / 100f / 1000;
                }
                else if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[64, 4] == 1)
                {
                    timer_flash_value = TIMER_VALUE * 1000f / 100 / 1000;
                }
                else
                {
                    timer_flash_value = TIMER_VALUE * 60f * 1000 / 100 / 1000;

                }
                if (timer_flash_value < 0.025f)
                {
                    timer_flash_value = 0.025f;
                }
                if (timer_flash_value > 0.1f)
                {
                    timer_flash_value = 0.1f;
                }

                if (Time.time - yellow_counter >= timer_flash_value)
                {
                    yellow_counter = Time.time;
                    if (yellow_state)
                    {
                        yellow_state = false;
                    }
                    else
                    {
                        yellow_state = true;
                    }
                }

                if (SAFE)
                {
                    green_state = true;
                }
                else
                {
                    green_state = false;
                }
            }
            else
            {
                if (PIN4)
                {
                    yellow_state = true;
                }
                else
                {
                    yellow_state = false;
                }

                if (SAFE)
                {
                    green_state = true;
                }
                else
                {
                    green_state = false;
                }
            }   
        }

        
        

        // Both flags are written on every pass that gets past the indication check, so
        // SensorMainScript holds this frame's pattern afterwards.
        if (yellow_state)
        {
            LC_TurnOnYellowLED();
        }
        else
        {
            LC_TurnOffYellowLED();
        }

        if (green_state)
        {
            LC_TurnOnGreenLED();
        }
        else
        {
            LC_TurnOffGreenLED();
        }



    }
    /// <summary>
    /// Each helper sets one flag on SensorMainScript; nothing in this class drives a light
    /// directly.
    /// </summary>
    public void LC_TurnOnGreenLED()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().GreenLED = true;
    }
    public void LC_TurnOffGreenLED()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().GreenLED = false;
    }

    public void LC_TurnOnYellowLED()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().YellowLED = true;
    }
    public void LC_TurnOffYellowLED()
    {
        SensorScriptHolder.GetComponent<SensorMainScript>().YellowLED = false;
    }
}

/*
 * Evaluates switching channel 1 each frame. The analog value is compared with one or two setpoints
 * in the selected mode, with hysteresis, to give a detection that is optionally inverted into
 * SSC1. It also rates how far the value lies from the nearest switching threshold as a 0 to 255
 * margin in SSC1SAFE. Both results go to SensorMainScript. UpdateParameters must run first in each
 * Update, because both steps use the setpoints and hysteresis it derives.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SensorSSC1 : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool SSC1;
    public int SSC1SAFE;
    private int ANALOG_Value;
    private int TRIMMER;
    /// <summary>
    /// Kept across frames: in every mode there are value ranges where no condition fires, and there
    /// the previous detection holds.
    /// </summary>
    private bool DETECTION;
    private int SSC_SP1_hysteresis;
    private int SSC_SP2_hysteresis;
    public int SetPoint1;
    public int SetPoint2;
    private int Logic;
    private int Mode;
    private int Hysteresis;
    private int SSC1SafeLimit;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        // assing value
        ANALOG_Value = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;

        // detection
        switch (Mode)
        {
            // Mode 0 forces no detection; unknown modes fall to the default case and keep the last
            // detection.
            case 0:
                DETECTION = false;
                break;



            // Single point: detection turns on above SetPoint1 and off below SetPoint1 minus
            // hysteresis, and is unchanged in between. With SetPoint1 1000 and 6 % hysteresis, it
            // turns on above 1000 and off below 940.
            case 1:

                // switch on detection
                if (ANALOG_Value > SetPoint1)
                {
                    DETECTION = true;
                }

                // switch off detection
                if (ANALOG_Value < SetPoint1 - SSC_SP1_hysteresis)
                {
                    DETECTION = false;
                }



                break;
            // Window: detection is on strictly between SetPoint1 and SetPoint2 minus its
            // hysteresis. It is off below SetPoint1 minus hysteresis or above SetPoint2. With
            // setpoints 1000 and 10000 at 6 %, it is on for 1000 < value < 9400, off below 940 or
            // above 10000, and held elsewhere.
            case 2:
                //switch off high level
                if (ANALOG_Value < SetPoint1 - SSC_SP1_hysteresis)
                {
                    DETECTION = false;
                }
                // switch on detection
                if (ANALOG_Value > SetPoint1 && ANALOG_Value < SetPoint2 - SSC_SP2_hysteresis)
                {
                    DETECTION = true;
                }

                // switch off second level
                if (ANALOG_Value > SetPoint2)
                {
                    DETECTION = false;
                }


                break;
            // Two-point: detection turns on above SetPoint2 and off below SetPoint1, and is held
            // between them; Hysteresis is not used here.
            case 3:
                // switch detection on above high setpoint
                if (ANALOG_Value > SetPoint2)
                {
                    DETECTION = true;
                }

                // switch detection off below low setpoint
                if (ANALOG_Value < SetPoint1)
                {
                    DETECTION = false;
                }

                break;
            default:break;
        }

        // inverted logic
        if (Logic == 1)
        {
            SSC1 = !DETECTION;
        }
        else
        {
            SSC1 = DETECTION;
        }

        // feed signal to main script
        SensorScriptHolder.GetComponent<SensorMainScript>().SSC1 = SSC1;
        // calculate safe rating % value
        SensorScriptHolder.GetComponent<SensorMainScript>().SSC1SAFE = Calculate_Pctsafe(ANALOG_Value);


    }
    /// <summary>
    /// When row 68 holds 1, SetPoint1 comes from row 69 instead of row 60. The parameter list sets
    /// row 68 to 0 when it holds 1 or 2 and SSC1 mode is 2 or 3, so those modes use row 60.
    /// Hysteresis is a percentage of each setpoint with integer truncation: 1000 at 6 % gives 60,
    /// and 1010 also gives 60.
    /// </summary>
    public void UpdateParameters()
    {
        if ((int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[68, 0] == 1)
        {
            SetPoint1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[69, 0];
        }
        else
        {
            SetPoint1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 1];
        }

        SetPoint2 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_SETPOINTS, 2];
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 1];
        Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2];
        Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 3];

        SSC1SafeLimit = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[73, 1];

        SSC_SP1_hysteresis = SetPoint1 * Hysteresis / 100;
        SSC_SP2_hysteresis = SetPoint2 * Hysteresis / 100;

    }

    /// <summary>
    /// Returns 0 inside a hysteresis band and grows with the distance from the nearest threshold.
    /// The scale makes SSC1SafeLimit percent of a setpoint count as 100. Results are clamped to 0
    /// to 255, and modes other than 1 to 3 give 0.
    /// </summary>
    public int Calculate_Pctsafe(int Meas_val)
    {
        int out_pct = 0;
        int split_point = 0;
        int High_lim_val = SetPoint1;
        int Low_lim_val = 0;
        int High_sppt_val = 0;
        int Low_sppt_val = SetPoint1 - SSC_SP1_hysteresis;
        int High_set_val = SetPoint2;
        int High_sppt_val_2 = 0;
        int Low_sppt_val_2 = 0;
        int Low_sppt_val_3= SetPoint2 - SSC_SP2_hysteresis;
        int Min = 0;
        int Max = 255;

        switch (Mode)
        {
            case 1:
                // Example with SetPoint1 1000, 6 % hysteresis and limit 15: High_sppt_val is 1150,
                // Low_sppt_val 940 and Low_lim_val 790. A value of 1075 gives 75*100/150 = 50, 865
                // also gives 50, and 960 lies in the band and gives 0.
                High_sppt_val = High_lim_val + High_lim_val * SSC1SafeLimit / 100;
                Low_lim_val = Low_sppt_val - High_lim_val * SSC1SafeLimit / 100;


                if (Meas_val > Low_sppt_val && Meas_val < High_lim_val)
                {
                    return Min;
                }

                // Equal limits mean the safety span SetPoint1 * SSC1SafeLimit / 100 is 0.
                // Returning 255 here also avoids dividing by that zero span below.
                if (Low_sppt_val == Low_lim_val)
                {
                    return Max;
                }

                if (Meas_val >= High_lim_val)
                {
                    out_pct = (Meas_val - High_lim_val) * 100 / (High_sppt_val - High_lim_val);

                }
                else
                {
                    out_pct = (Low_sppt_val - Meas_val) * 100 / (Low_sppt_val - Low_lim_val);
                }

                if (out_pct < Min)
                {
                    return Min;
                }
                else if (out_pct > Max)
                {
                    return Max;
                }
                else
                {
                    return out_pct;
                }

            case 2:
                High_sppt_val = High_lim_val + High_lim_val * SSC1SafeLimit / 100;
                Low_lim_val = Low_sppt_val - High_lim_val * SSC1SafeLimit / 100;
                Low_sppt_val_2 = Low_sppt_val_3 - High_set_val * SSC1SafeLimit / 100;
                High_sppt_val_2 = High_set_val + High_set_val * SSC1SafeLimit / 100;

                if (Meas_val < High_lim_val && Meas_val >Low_sppt_val)
                {// first hysterese region
                    return Min;
                }

                if (Meas_val < High_set_val && Meas_val > Low_sppt_val_3)
                {// second hysterese region 
                    return Min;
                }

                if (Low_sppt_val == Low_lim_val)
                {
                    return Max;
                }

                if (Meas_val <= Low_sppt_val)
                {
                    out_pct = (Low_sppt_val - Meas_val) * 100 / (Low_sppt_val - Low_lim_val);
                    if (out_pct < Min)
                    {
                        return Min;
                    }
                    else if (out_pct > Max)
                    {
                        return Max;
                    }
                    else
                    {
                        return out_pct;
                    }
                }

                if (Meas_val >= High_set_val)
                {
                    out_pct = (Meas_val - High_set_val) * 100 / (High_sppt_val_2 - High_set_val);
                    if (out_pct < Min)
                    {
                        return Min;
                    }
                    else if (out_pct > Max)
                    {
                        return Max;
                    }
                    else 
                    {
                        return out_pct;
                    }
                }

                // Between the two bands, the value is rated against whichever threshold the split
                // point assigns it to. With setpoints 1000 and 10000, 6 % hysteresis and limit 15,
                // Low_sppt_val_3 is 9400 and the split is 8400*1000/10400 + 1000 = 1807. A value
                // of 1500 gives 500*100/150 = 333, clamped to 255, and 9000 gives 400*100/1500 =
                // 26.
                split_point = (Low_sppt_val_3 - High_lim_val) * High_lim_val / (Low_sppt_val_3 + High_lim_val) + High_lim_val;
                if (Meas_val > split_point)
                {
                    out_pct = (Low_sppt_val_3 - Meas_val) * 100 / (Low_sppt_val_3 - Low_sppt_val_2);
                    if (out_pct < Min)
                    {
                        return Min;
                    }
                    else if (out_pct > Max)
                    {
                        return Max;
                    }
                    else 
                    {
                        return out_pct;
                    }
                }
                else
                {
                    out_pct = (Meas_val - High_lim_val) * 100 / (High_sppt_val - High_lim_val);
                    if (out_pct < Min)
                    {
                        return Min;
                    }
                    else if (out_pct > Max)
                    {
                        return Max;
                    }
                    else
                    {
                        return out_pct;
                    }
                }


            case 3:
                High_sppt_val_2 = High_set_val + High_set_val * SSC1SafeLimit / 100;
                // Mode 3 sets Low_sppt_val to SetPoint1 minus the safety span rather than minus
                // hysteresis, since this mode has no hysteresis band. With SetPoint1 1000 and
                // limit 15 it is 850, and a value of 925 rates 75*100/150 = 50.
                Low_sppt_val = High_lim_val - High_lim_val * SSC1SafeLimit / 100;

                if (Meas_val < High_set_val && Meas_val > High_lim_val)
                {// switching region
                    return Min;
                }

                if (High_lim_val == Low_sppt_val)
                {
                    return Max;
                }

                // With SetPoint1 below SetPoint2, a value outside the switching region and above
                // SetPoint1 is at or above SetPoint2, so the else branch measures upward from
                // SetPoint2.
                if (Meas_val <= High_lim_val)
                {
                    out_pct = (High_lim_val - Meas_val) * 100 / (High_lim_val - Low_sppt_val);
                }
                else
                {
                    out_pct = (Meas_val - High_set_val) * 100 / (High_sppt_val_2 - High_set_val);
                }

                if (out_pct < Min)
                {
                    return Min;
                }
                else if (out_pct > Max)
                {
                    return Max;
                }
                else 
                {
                    return out_pct;
                }
        }

        return Min;
    }
}

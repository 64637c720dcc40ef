/*
 * Each frame this class reads the second switching channel's setpoints, logic, mode, hysteresis
 * and safe limit from the SensorParameterList on SensorScriptHolder. It then compares
 * SensorMainScript's analog value against them and writes a switching output and a safety margin
 * back to SensorMainScript. UpdateParameters must run first, because the hysteresis offsets are
 * derived from the setpoints it has just read. DETECTION persists between frames: inside a
 * hysteresis band or gap, no branch assigns it, so it keeps last frame's value. Calculate_Pctsafe
 * gives the distance from the nearest switching edge as a percentage of a safe-limit offset,
 * clamped to 0..255.
 */
using UnityEngine;

public class SensorSSC2 : MonoBehaviour
{
    //INPUTS
    public GameObject SensorScriptHolder;

    //OUTPUT
    bool SSC2;
    public int SSC2SAFE;

    //INTERNAL VARIABLES
    int ANALOG_Value;
    int TRIMMER;
    bool DETECTION;
    /// <summary>
    /// Absolute hysteresis widths, derived in UpdateParameters as a percentage of each setpoint.
    /// For example, SetPoint1 205 with Hysteresis 10 gives 2050 / 100 = 20 after integer division.
    /// </summary>
    int SSC_SP1_hysteresis;
    int SSC_SP2_hysteresis;

    //PARAMETERS
	public int SetPoint1;
    /// <summary>
    /// Both setpoints are public, but UpdateParameters overwrites them every frame from the
    /// parameter list, so a value set elsewhere lasts only until the next Update.
    /// </summary>
    public int SetPoint2;
    int Logic;
    /// <summary>
    /// Mode 0 forces no detection, and 1, 2 and 3 are the threshold schemes below. Any other value
    /// leaves DETECTION unchanged and makes Calculate_Pctsafe return 0.
    /// </summary>
    int Mode;
    int Hysteresis;
    /// <summary>
    /// Percentage of a setpoint that counts as a fully safe distance from it in Calculate_Pctsafe.
    /// </summary>
    int SSC2SafeLimit;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        ANALOG_Value = SensorScriptHolder.GetComponent<SensorMainScript>().ANALOG_VALUE;

        switch (Mode)
        {
            case 0:
                DETECTION = false;
                break;
            case 1:
                // Turns on above SetPoint1 and off below SetPoint1 minus hysteresis, and keeps its
                // state in between. With SP1 200 and hysteresis 20: 210 turns on, 190 keeps the
                // previous state, 179 turns off.
                if (ANALOG_Value > SetPoint1)
                {
                    DETECTION = true;
                }
                if (ANALOG_Value < SetPoint1 - SSC_SP1_hysteresis)
                {
                    DETECTION = false;
                }
                break;
            case 2:
                // Window mode is on only strictly between SetPoint1 and SetPoint2 minus its
                // hysteresis, and off below the lower band or above SetPoint2. With 100, 200 and
                // Hysteresis 10: 150 is on, 95 and 190 keep their state, 89 and 201 are off.
                if (ANALOG_Value < SetPoint1 - SSC_SP1_hysteresis)
                {
                    DETECTION = false;
                }
                if (ANALOG_Value > SetPoint1 && ANALOG_Value < SetPoint2 - SSC_SP2_hysteresis)
                {
                    DETECTION = true;
                }
                if (ANALOG_Value > SetPoint2)
                {
                    DETECTION = false;
                }
                break;
            case 3:
                // Hysteresis is not used here: the output turns on above SetPoint2, off below
                // SetPoint1, and the span between keeps the previous state.
                if (ANALOG_Value > SetPoint2)
                {
                    DETECTION = true;
                }
                if (ANALOG_Value < SetPoint1)
                {
                    DETECTION = false;
                }
                break;
        }

        // Logic 1 inverts the output; every other value passes DETECTION through.
        if (Logic == 1)
        {
            SSC2 = !DETECTION;
        }
        else
        {
            SSC2 = DETECTION; 
        }

        SensorScriptHolder.GetComponent<SensorMainScript>().SSC2 = SSC2;
        SensorScriptHolder.GetComponent<SensorMainScript>().SSC2SAFE = Calculate_Pctsafe(ANALOG_Value);
    }

    public void UpdateParameters()
    {
        SetPoint1 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SETPOINTS, 1];
        SetPoint2 = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SETPOINTS, 2];
        Logic = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 1];
        Mode = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 2];
        Hysteresis = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_MODE, 3];
        SSC2SafeLimit = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC2_SAFE_LIMIT, 2];
        SSC_SP1_hysteresis = (SetPoint1 * Hysteresis) / 100;
        SSC_SP2_hysteresis = (SetPoint2 * Hysteresis) / 100;
    }

    /// <summary>
    /// Returns 0 inside a hysteresis band or switching gap, and 100 at one safe-limit offset from
    /// the relevant edge. Results are capped at 255, and Mode 0 or an unknown mode gives 0.
    /// </summary>
    public int Calculate_Pctsafe(int Meas_val)
    {
        int pctsafe = 0;
		int split_point = 0;
        int sp = SetPoint1;
        int sp_t2 = 0;
        int sn_t2 = 0;
        int sp_hyst = SetPoint1 - SSC_SP1_hysteresis;
        int sp2 = SetPoint2;
        int sp2_t2 = 0;
        int sn2_t2 = 0;
        int sp2_hyst = SetPoint2 - SSC_SP2_hysteresis;
        int Min = 0;
        int Max = 255;

        switch(Mode)
        {
            case 1:
                // With sp 200, hysteresis 20 and SafeLimit 10, sp_t2 is 220 and sn_t2 is 160. A
                // reading of 190 gives 0, 210 gives 1000 / 20 = 50, 170 gives 50, and 300 clamps
                // to 255.
                sp_t2 = sp + ((sp * SSC2SafeLimit) / 100);
                sn_t2 = sp_hyst - ((sp * SSC2SafeLimit) / 100);
                if ((Meas_val > sp_hyst) && (Meas_val < sp))
                    return Min;
                // Guards the divisions below when the safe distance rounds to zero.
                if (sp_hyst == sn_t2)
                    return Max;
                // Above the band, distance is measured up from sp; otherwise it is measured down
                // from sp_hyst. An exact edge value yields 0.
                if (Meas_val >= sp)
                    pctsafe = ((Meas_val - sp) * 100) / (sp_t2 - sp);
                else
                    pctsafe = ((sp_hyst - Meas_val) * 100) / (sp_hyst - sn_t2);
                if (pctsafe < Min)
                    return Min;
                if (pctsafe > Max)
                    return Max;
                return pctsafe;

            case 2:
                sp_t2 = sp + ((sp * SSC2SafeLimit) / 100);
                sn_t2 = sp_hyst - ((sp * SSC2SafeLimit) / 100);
                sn2_t2 = sp2_hyst - ((sp2 * SSC2SafeLimit) / 100);
                sp2_t2 = sp2 + ((sp2 * SSC2SafeLimit) / 100);
                if ((Meas_val < sp) && (Meas_val > sp_hyst))
                    return Min;
                if ((Meas_val < sp2) && (Meas_val > sp2_hyst))
                    return Min;
                if (sp_hyst == sn_t2)
                    return Max;
                // Below the lower band, the distance runs down from sp_hyst; at or above SetPoint2
                // it runs up from sp2.
                if (Meas_val <= sp_hyst)
                {
                    pctsafe = ((sp_hyst - Meas_val) * 100) / (sp_hyst - sn_t2);
                    if (pctsafe < Min)
                        return Min;
                    if (pctsafe > Max)
                        return Max;
                    return pctsafe;
                }
                if (Meas_val >= sp2)
                {
                    pctsafe = ((Meas_val - sp2) * 100) / (sp2_t2 - sp2);
                    if (pctsafe < Min)
                        return Min;
                    if (pctsafe > Max)
                        return Max;
                    return pctsafe;
                }
                // Between the bands, this point decides which edge is nearer. With sp 100,
                // sp2_hyst 180, Hysteresis 10 and SafeLimit 10, it is 8000 / 280 + 100 = 128. A
                // reading of 150 is then measured against sp2_hyst: 3000 / 20 = 150. A reading of
                // 120 is measured against sp: 2000 / 10 = 200.
                split_point = ((sp2_hyst - sp) * sp) / (sp2_hyst + sp) + sp;
                if (Meas_val > split_point)
                {
                    pctsafe = ((sp2_hyst - Meas_val) * 100) / (sp2_hyst - sn2_t2);
                    if (pctsafe < Min)
                        return Min;
                    if (pctsafe > Max)
                        return Max;
                    else
                        return pctsafe;
                }
                pctsafe = ((Meas_val - sp) * 100) / (sp_t2 - sp);
                if (pctsafe < Min)
                    return Min;
                if (pctsafe > Max)
                    return Max;
                return pctsafe;

            case 3:
                // With sp 100, sp2 200 and SafeLimit 10, sn_t2 is 90 and sp2_t2 is 220. A reading
                // of 95 gives 50, and 230 gives 3000 / 20 = 150.
                sn_t2 = sp - ((sp * SSC2SafeLimit) / 100);
                sp2_t2 = sp2 + ((sp2 * SSC2SafeLimit) / 100);
                if ((Meas_val < sp2) && (Meas_val > sp))
                    return Min;
                if (sp == sn_t2)
                    return Max;
                if (Meas_val <= sp)
                    pctsafe = ((sp - Meas_val) * 100) / (sp - sn_t2);
                else
                    pctsafe = ((Meas_val - sp2) * 100) / (sp2_t2 - sp2);
                if (pctsafe < Min)
                    return Min;
                if (pctsafe > Max)
                    return Max;
                return pctsafe;
        }
        // Reached for Mode 0 and for any unrecognised mode.
        return Min;
    }
}

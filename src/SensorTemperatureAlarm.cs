/*
 * Each frame this class refreshes the high and low temperature limits, then sets
 * SensorMainScript's alarm flag when the measured temperature is strictly above the high limit or
 * strictly below the low limit. A temperature equal to either limit clears the alarm.
 */
using UnityEngine;

public class SensorTemperatureAlarm : MonoBehaviour
{
    //INPUTS
    public GameObject SensorScriptHolder;

    //OUTPUT
    bool TA;

    //INTERNOL VALUES
    int TEMPERATURE_MEASURE;

    //PARAMETERS
    int TemperatureAlarmThresholdHigh;
    int TemperatureAlarmThresholdLow;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        UpdateParameters();
        TEMPERATURE_MEASURE = SensorScriptHolder.GetComponent<SensorMainScript>().TEMPERATURE_MEASURE;
        // If the low limit is set above the high limit, every temperature raises the alarm.
        if (TEMPERATURE_MEASURE > TemperatureAlarmThresholdHigh || TEMPERATURE_MEASURE < TemperatureAlarmThresholdLow)
        {
			TA = true;
		}
		else{
			TA = false;
			}
        SensorScriptHolder.GetComponent<SensorMainScript>().TA = TA;
    }

    public void UpdateParameters()
    {
        TemperatureAlarmThresholdHigh = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.TEMPERATURE_LIMITS, 1];
        TemperatureAlarmThresholdLow = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.TEMPERATURE_LIMITS, 2];
    }
}

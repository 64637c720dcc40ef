using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Parameter menu: shows one of its child panels at a time and writes each dropdown's choice into
/// the parameter table. The dropdown's index is the parameter's value.
/// </summary>
public class SensorParametersController : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public Dropdown ParamterSO1;
    public Dropdown ParameterRemote;
    public Dropdown ParameterSSC1Mode;
    public Dropdown ParameterOutput2;

    // Update is called once per frame
    void Update()
    {
        // The table also changes outside the menu (factory reset, set point mode rule), so
        // the open menu shows its current values.
        ParamterSO1.value = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 2];
        ParameterRemote.value = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[68, 0];
        ParameterSSC1Mode.value = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2];
        ParameterOutput2.value = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 1];
    }

    public void ShowPanel(int PanelNumber)
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            this.transform.GetChild(i).gameObject.SetActive(i == PanelNumber);
        }
    }

    // SO1 in the process data
    public void ParameterSO1Changed(int Value)
    {
        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[70, 2] = Value;
    }

    // set point mode: 0 SP1 over IO-Link, 1 trimmer, 2 teach by wire
    public void ParameterRemoteChanged(int Value)
    {
        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[68, 0] = Value;
    }

    // SSC1 mode: 1 single point, 2 window, 3 two point
    public void ParameterSSC1ModeChanged(int Value)
    {
        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2] = Value;
    }

    // output 2 stage mode
    public void ParameterOutput2Changed(int Value)
    {
        SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[65, 1] = Value;
    }
}

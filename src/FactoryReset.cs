using UnityEngine;

/// <summary>
/// Puts the parameter table back to the factory defaults that SensorParameterList sets in Start.
/// </summary>
public class FactoryReset : MonoBehaviour
{
    public GameObject SensorScriptHolder;

    public void ResetParametersToFactoryDefault()
    {
        SensorScriptHolder.GetComponent<SensorParameterList>().Start();
    }
}

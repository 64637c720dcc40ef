using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Holds dust alarm and safety state fields; Update currently writes nothing back to
/// SensorMainScript.
/// </summary>
public class SensorDustAlarm : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool DA1;
    private bool DA2;
    private bool SSC1;
    private bool SSC2;
    private bool SSC1SAFE_STATUS;
    private bool SSC2SAFE_STATUS;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

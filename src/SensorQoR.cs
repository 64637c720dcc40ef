/*
 * Turns the 0 to 255 safety margins SSC1SAFE and SSC2SAFE from SensorMainScript into on/off SAFE
 * flags with a fixed hysteresis, then writes the flags back each frame. The flags persist in
 * fields, so each frame's result depends on the previous one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class SensorQoR : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    private bool SSC1SAFE_STATUS;
    private bool SSC2SAFE_STATUS;
    private int SSC1SAFE;
    private int SSC2SAFE;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SSC1SAFE = SensorScriptHolder.GetComponent<SensorMainScript>().SSC1SAFE;
        SSC2SAFE = SensorScriptHolder.GetComponent<SensorMainScript>().SSC2SAFE;
        
        QOR_Run();
        SensorScriptHolder.GetComponent<SensorMainScript>().SSC1SAFE_STATUS = SSC1SAFE_STATUS;
        SensorScriptHolder.GetComponent<SensorMainScript>().SSC2SAFE_STATUS = SSC2SAFE_STATUS;
    }
    
    public void QOR_Run()
    {
        // For both channels, status turns on at 100 or more and off only at 80 or less. A margin
        // of 90 keeps whichever state the channel had.
        int SSC1OnThreshold = 100;
        int SSC2OnThreshold = 100;

        int SSC1Hysteresis = 20;
        int SSC2Hysteresis = 20;
        

        // SSC1
        if (SSC1SAFE_STATUS)
        {
            if (SSC1SAFE <= SSC1OnThreshold - SSC1Hysteresis)
            {
                SSC1SAFE_STATUS = false;
            }
            // keep SSC1SAFE_STATUS
        }
        else
        {
            if (SSC1SAFE >= SSC1OnThreshold)
            {
                SSC1SAFE_STATUS = true;
            }
            // keep SSC1SAFE_STATUS
        }

        // SSC2
        if (SSC2SAFE_STATUS)
        {
            // Same band as SSC1, written with explicit else branches that restate the current
            // state.
            if (SSC2SAFE <= SSC2OnThreshold - SSC2Hysteresis)
            {
                SSC2SAFE_STATUS = false;
            }
            else
            {
                SSC2SAFE_STATUS = true;
            }

        }
        else
        {
            if (SSC2SAFE < SSC2OnThreshold)
            {
                SSC2SAFE_STATUS = false;
            }
            else
            {
                SSC2SAFE_STATUS = true;
            }
        }
    }

    public void UpdateParameters()
    {
        


    }
}

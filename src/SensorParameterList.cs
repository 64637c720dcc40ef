using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;



/// <summary>
/// Parameter table indexed by parameter number and subindex; values are boxed, so readers cast with
/// (int) and a string or unset entry throws on that cast.
/// </summary>
public class SensorParameterList : MonoBehaviour // class of sensor parameters
{
    /// <summary>
    /// Indices must stay below 215 and 17; subindex 0 holds single-value parameters.
    /// </summary>
    public object[,] Parameters = new object[215, 17];

    

    /// <summary>
    /// Defaults are set in Start, so other components reading in their own Start or before this
    /// runs find null entries.
    /// </summary>
    public void Start()
    {
        // default values
        Parameters[12, 0] = 0; //hstrue
        Parameters[13, 0] = 0; //meastrue
        Parameters[14, 0] = 0; //temptrue
        Parameters[15, 0] = 0; //refresh rate
        Parameters[16, 0] = "Taltevel Calmeto"; //Manufacturer Name
        Parameters[17, 0] = "http://www.sensor-vendor.example"; //Manufacturer Text
        Parameters[18, 0] = "CA30CAF16BPxx-IO"; //App Spcific Tag
        Parameters[19, 0] = "CA30CAF16BP-IO"; //Function Tag
        Parameters[20, 0] = "Capacitive sensor";
        Parameters[21, 0] = "Serial number"; // Sensor Serial Number
        Parameters[22, 0] = "1.0"; // Software Version
        Parameters[23, 0] = "1.0"; // Hardware Version
        Parameters[24, 0] = string.Empty; // ApplicationSpecificTags & FunctionTag & LocationTag // Application Specific Tag Write
        Parameters[25, 0] = string.Empty; // ApplicationSpecificTags  & FunctionTag & LocationTag // Function Tag Write
        Parameters[26, 0] = string.Empty; // ApplicationSpecificTags  & FunctionTag & LocationTag // Location Tag Write
        Parameters[32, 0] = 0;
        Parameters[36, 0] = 0; //availableFailure
        Parameters[37, 0] = 0;
        Parameters[40, 0] = 0; //application controls
        Parameters[41, 0] = 0; //application controls
        Parameters[58, 0] = 1; // cycle time


        Parameters[59, 1] = 0; //PNP
        Parameters[59, 2] = 0; //NO
        Parameters[59, 3] = 0; //Origin
        Parameters[59, 4] = 0; // Scale
        Parameters[59, 5] = 0; //fault behaviour

        Parameters[60, 1] = 1000; //SP1
        Parameters[60, 2] = 10000; //SP2

        Parameters[61, 1] = 0; //Logic
        Parameters[61, 2] = 1; // Output Mode
        Parameters[61, 3] = 6; // Hysteresis

        Parameters[62, 1] = 1000; //SSC2
        Parameters[62, 2] = 10000; //SSC2

        Parameters[63, 1] = 0; //Logic
        Parameters[63, 2] = 1; // Output Mode
        Parameters[63, 3] = 6; // Hysteresis



        Parameters[64, 1] = 1; //Stage Mode
        Parameters[64, 2] = 1; //Output 1 type
        Parameters[64, 3] = 0; //Timer Mode
        Parameters[64, 4] = 0; //Time Unit
        Parameters[64, 5] = 1; //Timer Value
        Parameters[64, 7] = 0; //Logic
        Parameters[64, 8] = 0; //Toggle Status 


        // Row 65 configures output 2 and is read by SensorChannel2 and SensorOutput2.
        Parameters[65, 1] = 1; //Stage Mode
        Parameters[65, 2] = 1; //Output 2 type
        Parameters[65, 3] = 0; //Timer Mode
        Parameters[65, 4] = 0; //Time Unit
        Parameters[65, 5] = 1; //Timer Value
        Parameters[65, 7] = 0; //Logic
        Parameters[65, 8] = 1; //Inverter
       
        // 1 makes SSC1 use the indirect set point from row 69 instead of SP1 in row 60.
        Parameters[68, 0] = 1; // set SP mode
        Parameters[69, 0] = 1000; //SP indirect mode

        Parameters[70, 1] = 1; // ANALOG VALUE ELEMENT EXTENSION
        Parameters[70, 2] = 1; // SO1
        Parameters[70, 3] = 1; // SO2
        Parameters[70, 4] = 0; //SSC1
        Parameters[70, 5] = 0; //SSC2
        Parameters[70, 6] = 0; //DA1
        Parameters[70, 7] = 0; //DA2
        Parameters[70, 8] = 0; //TA
        Parameters[70, 9] = 0; // REDUCIBLE PIN 

        Parameters[71, 0] = 0; // INDICATION ON MAIN TEXT USE SP1

        Parameters[72, 1] = 120; // UPPER ALLOWED SETPOINT
        Parameters[72, 2] = -30; // LOWER ALLOWED SETPOINT

        // Margin percent used by SSC1 to scale its safety rating.
        Parameters[73, 1] =15; // SSC SAFE SWITCH POINT
        Parameters[73, 2] = 15; // SSC SAFE SWITCH POINT

        Parameters[74, 1] = 0; // SUPERVISON EXTENSION SCANS
        Parameters[74, 2] = 0; // SUPERVISON ANALOG
        Parameters[74, 3] = 0; // SUPERVISON VALUE ERROR AT 55
        Parameters[74, 4] = 0; // SUPERVISON CHANNEL 1 DEVICE ERROR
        Parameters[74, 5] = 0; // SUPERVISON CHANNEL 2 DEVICE ERROR


        Parameters[75, 0] = 0; // ISDU OR SIO ALWAYS USE IO_LINK PROCESS DATA

        Parameters[76, 0] = 0; //LED INDICATION


        Parameters[77, 0] = 1; // TEACH RANGE

        Parameters[78, 0] = 1; //LED INDICATION

        //ADDITIONAL
        Parameters[200, 0] =0; //CONTACT OPEN OVER SP
        Parameters[201, 0] = 0;//CONTACT OPEN OVER SP
        Parameters[202, 0] = 0;//STAGE MODE
        Parameters[203, 0] = 0;//STAGE MODE
        Parameters[204, 0] = 0;//SP INDIRECT IND
        Parameters[205, 0] = 0;//SP INDIRECT IND
        Parameters[206, 0] = 0;//INVERTER IND
        Parameters[207, 0] = 0;//INVERTER IND
        Parameters[208, 0] = 0;//INVERTER IND
        Parameters[209, 0] = 0;////LED INDICATION
        Parameters[210, 0] = 0;////INDICATION ON MAIN TEXT USE SP1
        Parameters[211, 0] = 0;//TEACH RANGER
        Parameters[212, 0] = 0;//SUPERVISION SCANS
        Parameters[213, 0] = 0;//SUPERVISION ANALOG
    }

    // Update is called once per frame
    void Update()
    {
        // Window and two-point modes (61,2 equal to 2 or 3) force set point mode back to 0, so
        // SSC1 then uses SP1 and SP2 from row 60.
        if((int)Parameters[68,0]==1 || (int)Parameters[68, 0] == 2)
        {
            if((int)Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2]==2)
            {
                Parameters[68, 0] = 0;
            }
            if ((int)Parameters[(int)SensorMainScript.Name.SSC1_MODE, 2] ==3)
            {
                Parameters[68, 0] = 0;
            }
        }
    }
}

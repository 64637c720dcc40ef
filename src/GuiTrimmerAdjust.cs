using UnityEngine;

/// <summary>
/// The sensor's trimmer: while one of its buttons is held it turns, moving the indirect set point
/// (parameter 69, used in set point mode 1) at a steady rate.
/// </summary>
public class GuiTrimmerAdjust : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    public GameObject TrimmerButtonLeft;
    public GameObject TrimmerButtonRight;

    // false turns left (down), true turns right (up)
    public bool RotatingDirection;
    public bool IsRotating;
    // set point units per second
    public float RotatingSpeed = 250;

    // Update is called once per frame
    void Update()
    {
        if (IsRotating)
        {
            int SetPoint = (int)SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[69, 0];
            int Step = Mathf.RoundToInt(RotatingSpeed * Time.deltaTime);
            if (RotatingDirection)
            {
                SetPoint = SetPoint + Step;
            }
            else
            {
                SetPoint = SetPoint - Step;
            }
            if (SetPoint < 0)
            {
                SetPoint = 0;
            }
            SensorScriptHolder.GetComponent<SensorParameterList>().Parameters[69, 0] = SetPoint;
            SensorScriptHolder.GetComponent<SensorMainScript>().TRIMMERVALUE = SetPoint;
        }
    }

    public void ToggleButtonsVisibility()
    {
        TrimmerButtonLeft.SetActive(!TrimmerButtonLeft.activeSelf);
        TrimmerButtonRight.SetActive(TrimmerButtonLeft.activeSelf);
    }
}

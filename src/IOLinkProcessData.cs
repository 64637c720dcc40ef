using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Process data view: the four bytes of the IO-Link process data word in hex, and the eight bits
/// of the byte last clicked.
/// </summary>
public class IOLinkProcessData : MonoBehaviour
{
    public GameObject SensorScriptHolder;
    // byte 1 (most significant) to byte 4
    public GameObject[] HexFields;
    // bit 0 (least significant) to bit 7
    public GameObject[] BitFields;

    int SelectedByte = 0;

    // Update is called once per frame
    void Update()
    {
        int PIN4_IOlink = SensorScriptHolder.GetComponent<SensorMainScript>().PIN4_IOlink;
        for (int i = 1; i <= 4; i++)
        {
            HexFields[i - 1].GetComponent<Text>().text = ByteOf(PIN4_IOlink, i).ToString("X2");
        }
        if (SelectedByte > 0)
        {
            for (int bit = 0; bit < 8; bit++)
            {
                BitFields[bit].GetComponent<Text>().text = ((ByteOf(PIN4_IOlink, SelectedByte) >> bit) & 1).ToString();
            }
        }
    }

    int ByteOf(int Word, int ByteNumber)
    {
        return (Word >> (32 - 8 * ByteNumber)) & 0xFF;
    }

    public void HexFieldClicked(int ByteNumber)
    {
        SelectedByte = ByteNumber;
    }
}

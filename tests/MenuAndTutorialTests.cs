/*
 * Drives the parameter menu, the process data view, the settings toggles and the tutorial through
 * the same messages and controls a user would use, on the fresh scene each SceneTest builds. Click
 * sends a message that throws if no component answers. Time passes only through Scene.Run and
 * Analog, so each assertion reads the state a known number of seconds after the last step.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus, the process data view, the tutorial and its play actions.</summary>
public class MenuAndTutorialTests : SceneTest
{
    /// <summary>
    /// Sends page - 1 NextPage messages whatever page is showing, so it moves forward by that count
    /// and does not jump to that page: one NextPage then GoToPage(6) sends five more and lands on
    /// page 7.
    /// </summary>
    void GoToPage(int page)
    {
        for (int i = 1; i < page; i++)
        {
            Click("Tutorial", "NextPage");
        }
    }

    [Fact]
    public void TheParameterMenuShowsOnePanelAndItsDropdownsWriteAndShowTheTable()
    {
        // The canvas must be shown first; HideInfoBox at the end makes it inactive again.
        Click("CanvasParameters", "ShowInfoBox");
        Click("PanelParms", "ShowPanel", 12);
        Assert.True(Active("Panel12"));
        Assert.False(Active("Panel0"));
        // The stub raises onValueChanged on this change, and the test expects index 3 to land in
        // row 61, subindex 2, the row SSC1_MODE names.
        Scene.Get<Dropdown>("ParameterSSC1Mode").value = 3;
        Assert.Equal(3, Parameters[61, 2]);
        Analog(2000);
        Assert.False(Sensor.SSC1);
        // This checks the other direction: one frame of the controller's Update copies row 65,
        // subindex 1 back into its dropdown.
        Parameters[65, 1] = 6;
        Scene.Run(0.02f);
        Assert.Equal(6, Scene.Get<Dropdown>("ParameterOutput2").value);
        Click("CanvasParameters", "HideInfoBox");
        Assert.False(Active("CanvasParameters"));
    }

    [Fact]
    public void TheProcessDataViewShowsTheBytesInHexAndTheClickedBytesBits()
    {
        Click("MainScriptHolder", "ConnectToIOLinkMaster");
        // Selects byte 4 for the bit view; 2000 is 0x07D0, so the first two bytes read 07 D0.
        Click("ProcessDataScript", "HexFieldClicked", 4);
        Analog(2000);
        Assert.Equal("07 D0 00 01", string.Join(" ", Enumerable.Range(1, 4).Select(i => Text("ProcessDataByte" + i))));
        Assert.Equal("1", Text("ProcessDataBit0"));
        // At 500 byte 4 is expected to read 02, so bit 0 clears and bit 1 sets.
        Analog(500);
        Assert.Equal("0", Text("ProcessDataBit0"));
        Assert.Equal("1", Text("ProcessDataBit1"));
    }

    [Fact]
    public void SettingsTogglesShowAndHideTheSetpointLines()
    {
        // Each toggle shows only its own setpoint line.
        Scene.Get<Toggle>("SSC2SP2").isOn = true;
        Assert.True(Active("SetpointLineSSC2SP2"));
        Assert.False(Active("SetpointLineSSC1SP1"));
        Scene.Get<Toggle>("SSC2SP2").isOn = false;
        Assert.False(Active("SetpointLineSSC2SP2"));
    }

    [Fact]
    public void TheTutorialPagesShowsItsPlayActionsAndChangesLanguage()
    {
        Click("Tutorial", "NextPage");
        Assert.Equal("Page 2 of 45", Text("PageOfPage"));
        Assert.True(Active("EnglishPage2"));
        Assert.False(Active("EnglishPage1"));
        Assert.False(Active("PlayActionButton"));
        // Starting from page 2, this sends five more NextPage messages and lands on page 7.
        GoToPage(6);
        Assert.Equal("Page 7 of 45", Text("PageOfPage"));
        Assert.True(Active("PlayActionButton"));
        Assert.Equal(7, Scene.Get<PlayActions>("Hand").TutorialPageNumber);
        // Switching to language 1 keeps the page number and swaps the English page for the Deutsch
        // one.
        Click("Tutorial", "ChangeLanguage", 1);
        Assert.True(Active("DeutschPage7"));
        Assert.False(Active("EnglishPage7"));
    }

    [Fact]
    public void TheTutorialStopsAtItsEndsAndShowsIllustrationsOnTheirPages()
    {
        // PrevPage on page 1 stays on page 1.
        Click("Tutorial", "PrevPage");
        Assert.Equal("Page 1 of 45", Text("PageOfPage"));
        Assert.True(Active("EnglishPage1"));
        GoToPage(18);
        Assert.True(Active("ModeSingle"));
        Assert.False(Active("ModeTwo"));
        // Going back from page 18 to 17 hides the panel that page 18 showed.
        Click("Tutorial", "PrevPage");
        Assert.False(Active("SwitchingModePanel"));
        // From page 17 this sends 29 NextPage messages, more than the 28 left, so it checks that
        // the last page holds at 45.
        GoToPage(30);
        Assert.Equal("Page 45 of 45", Text("PageOfPage"));
        Assert.True(Active("EnglishPage45"));
        Assert.False(Active("TeachModesPanel"));
    }

    [Fact]
    public void ThePlayActionOnPage7ConnectsAndDragsTheObjectAway()
    {
        GoToPage(7);
        Click("Hand", "PlayAction");
        // After 1.1 s the action is under way: the blocking object covers the controls and the
        // fade is fully opaque.
        Scene.Run(1.1f);
        Assert.True(Active("UserBlockingObject"));
        Assert.Equal("... PLAYING ...", Text("PlayActionButtonText"));
        Assert.Equal(1, Scene.Get<CanvasGroup>("FadeInOut").alpha);
        // After 20 s the action has ended: the blue object sits at (850, 150), where
        // SwitchingChannel1 in SensorTests also reads SSC1 as off.
        Scene.Run(20);
        Assert.True(Sensor.IsConnectedToMaster);
        Assert.Equal((850f, 150f), (Scene.Find("BlueObject").transform.position.x, Scene.Find("BlueObject").transform.position.y));
        Assert.False(Sensor.SSC1);
        Assert.Equal("1", Text("ProcessDataBit0"));
        Assert.False(Active("UserBlockingObject"));
        Assert.Equal("PLAY ACTION", Text("PlayActionButtonText"));
        Assert.Equal(0, Scene.Get<CanvasGroup>("FadeInOut").alpha);
        Assert.True(Active("HandImg1"));
        Assert.False(Active("HandImg4"));
    }

    // Each run starts from the factory defaults; the second run must give the same result.
    [Theory]
    [InlineData(8, 70, 2, 0)]
    [InlineData(36, 69, 0, 400)]
    [InlineData(38, 60, 1, 132)]
    [InlineData(41, 60, 1, 132)]
    [InlineData(42, 60, 1, 401)]
    [InlineData(43, 60, 2, 640)]
    [InlineData(44, 60, 2, 302)]
    public void EachPlayActionGivesItsResultAgainWhenRepeated(int page, int row, int subindex, int expected)
    {
        // Both runs use the same page, so the second Click repeats the same action.
        GoToPage(page);
        for (int run = 0; run < 2; run++)
        {
            Click("Hand", "PlayAction");
            // The action must have finished, which the hidden UserBlockingObject shows, before the
            // table is read.
            Scene.Run(60);
            Assert.False(Active("UserBlockingObject"));
            Assert.Equal(expected, Parameters[row, subindex]);
        }
    }
}

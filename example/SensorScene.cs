// The host's part of the scene: builds in code the objects, components and joined fields that the
// Unity scene holds, with blank placeholders for art and content, and runs its frames. Positions
// are local design units (canvas scaleFactor 1); the sensor face is at 700, 420.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The constructor creates every object and wires every field in one pass, then runs the first
/// frame. Program then drives the scene through Run, Drag, Find and SensorLine.
/// </summary>
public class SensorScene
{
    /// <summary>
    /// Each frame advances time by 0.02 s, so Run(1) runs 50 frames.
    /// </summary>
    public const float FrameLength = 0.02f;
    public const int TutorialPages = 45;
    /// <summary>
    /// Page numbers here start at 1. The constructor turns them into a 45-entry flag list whose
    /// index 0 is page 1, so page 7 sets index 6.
    /// </summary>
    public static readonly int[] PagesWithPlayAction = { 7, 8, 36, 38, 41, 42, 43, 44 };

    /// <summary>
    /// Every object made by Add, in creation order. Find searches this list, so if a name repeats,
    /// the first object created wins.
    /// </summary>
    public readonly List<GameObject> Objects = new List<GameObject>();

    public SensorScene()
    {
        EngineLoop.Reset();
        var canvasObject = Add("Canvas");
        var canvas = canvasObject.AddComponent<Canvas>();
        // BlueObject starts at 1700, 420, which is 1000 units right of the sensor face. MainScript
        // gives 40,000,000 / 1000² = 40 as the analog value.
        var blueObject = Add("BlueObject", canvasObject, 1700, 420);

        var mainScriptHolder = Add("MainScriptHolder", canvasObject);
        var sensor = Add("SensorScriptHolder", canvasObject);
        // MainScript reads BlueObject's position and the canvas scale in each Update and writes
        // the analog value into the sensor holder.
        var main = mainScriptHolder.AddComponent<MainScript>();
        main.SensorScriptHolder = sensor;
        main.BlueObject = blueObject;
        main.canvas = canvas;
        // All sensor components share the one SensorScriptHolder object. They exchange state
        // through SensorMainScript and SensorParameterList, found with GetComponent on that
        // object, so each is given the holder itself as SensorScriptHolder.
        sensor.AddComponent<SensorMainScript>();
        sensor.AddComponent<SensorParameterList>();
        sensor.AddComponent<SensorSSC1>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorSSC2>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorQoR>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorChannel1>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorChannel2>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorOutput1>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorOutput2>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorTemperatureAlarm>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorDustAlarm>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorLEDController>().SensorScriptHolder = sensor;
        sensor.AddComponent<SensorTeach>().SensorScriptHolder = sensor;

        // The thermometer sits at 100, 600 with the fluid and scroll bar as children, and the
        // handle one level lower under the scroll bar.
        var thermometer = Add("Thermometer", canvasObject, 100, 600).AddComponent<ThermometerScript>();
        thermometer.MainScriptHolder = mainScriptHolder;
        thermometer.SensorScriptHolder = sensor;
        thermometer.ThermometerFluid = Add("ThermometerFluid", thermometer.gameObject);
        thermometer.ScrollBar = Add("ScrollBar", thermometer.gameObject);
        thermometer.ScrollBarHandle = Add("ScrollBarHandle", thermometer.ScrollBar);

        var schematics = Add("SchematicsController", canvasObject);
        schematics.AddComponent<SchematicsController>().SensorScriptHolder = sensor;
        var factoryReset = Add("FactoryReset", canvasObject);
        factoryReset.AddComponent<FactoryReset>().SensorScriptHolder = sensor;

        var trimmer = Add("TrimmerButton", canvasObject, 250, 130).AddComponent<GuiTrimmerAdjust>();
        trimmer.SensorScriptHolder = sensor;
        // Both trimmer buttons start inactive, at -100 and +100 relative to the trimmer.
        // ToggleButtonsVisibility flips the left one and copies its state to the right one.
        trimmer.TrimmerButtonLeft = Add("TrimmerButtonLeft", trimmer.gameObject, -100, 40, false);
        trimmer.TrimmerButtonRight = Add("TrimmerButtonRight", trimmer.gameObject, 100, 40, false);

        var setpointLines = Add("SetpointLines", canvasObject).AddComponent<ShowSetpointLines>();
        // All four set point lines start hidden. The settings toggles below switch them through
        // ShowSetpointLines' ShowHide methods.
        setpointLines.SetpointLineSSC1SP1 = Add("SetpointLineSSC1SP1", setpointLines.gameObject, active: false);
        setpointLines.SetpointLineSSC1SP2 = Add("SetpointLineSSC1SP2", setpointLines.gameObject, active: false);
        setpointLines.SetpointLineSSC2SP1 = Add("SetpointLineSSC2SP1", setpointLines.gameObject, active: false);
        setpointLines.SetpointLineSSC2SP2 = Add("SetpointLineSSC2SP2", setpointLines.gameObject, active: false);

        var buttonIOLink = AddText("ButtonIOLink", canvasObject, "CONNECT TO IO-LINK MASTER", 1600, 1000);
        var buttonSensorParameters = AddText("ButtonSensorParameters", canvasObject, "SENSOR PARAMETERS", 1800, 860);
        var processData = Add("ProcessData", canvasObject, 1400, 760);
        // Byte fields 1 to 4 sit left to right at x = -50, 50, 150, 250 (100·i − 150). Byte 1 is
        // the most significant, matching the HexFields order that IOLinkProcessData expects.
        var hexFields = Enumerable.Range(1, 4).Select(i => AddText("ProcessDataByte" + i, processData, "00", 100 * i - 150, 0)).ToArray();
        // The bits are placed right to left: bit 0 at x = 350 and bit 7 at x = 0, so the most
        // significant bit reads leftmost.
        var bitFields = Enumerable.Range(0, 8).Select(i => AddText("ProcessDataBit" + i, processData, "0", 350 - 50 * i, -80)).ToArray();
        var processDataView = Add("ProcessDataScript", canvasObject).AddComponent<IOLinkProcessData>();
        processDataView.SensorScriptHolder = sensor;
        processDataView.HexFields = hexFields;
        processDataView.BitFields = bitFields;

        // Parameter menu: panel 0 SSC1, 10 output 2, 11 specific, 12 process data.
        var canvasParameters = Add("CanvasParameters", canvasObject, active: false);
        // InfoBoxShowHide sits on the menu canvas itself, so ShowInfoBox and HideInfoBox open and
        // close the whole menu.
        canvasParameters.AddComponent<InfoBoxShowHide>();
        var panelParms = Add("PanelParms", canvasParameters);
        var parameters = panelParms.AddComponent<SensorParametersController>();
        parameters.SensorScriptHolder = sensor;
        // Thirteen panels are made so that indices 10 to 12 exist. Only Panel0 starts active.
        var panels = Enumerable.Range(0, 13).Select(i => Add("Panel" + i, panelParms, active: i == 0)).ToArray();
        // Each dropdown's value is set to 1 before the listener is added, so building the scene
        // doesn't call the Changed methods.
        parameters.ParameterSSC1Mode = AddDropdown("ParameterSSC1Mode", panels[0], 1, parameters.ParameterSSC1ModeChanged);
        parameters.ParameterOutput2 = AddDropdown("ParameterOutput2", panels[10], 1, parameters.ParameterOutput2Changed);
        parameters.ParameterRemote = AddDropdown("ParameterRemote", panels[11], 1, parameters.ParameterRemoteChanged);
        parameters.ParamterSO1 = AddDropdown("ParamterSO1", panels[12], 1, parameters.ParameterSO1Changed);

        var canvasSettings = Add("CanvasSettings", canvasObject, active: false);
        canvasSettings.AddComponent<InfoBoxShowHide>();
        // The array order matters: toggles[0] to [3] are handed to PlayActions as SSC1SP1,
        // SSC1SP2, SSC2SP1 and SSC2SP2.
        var toggles = new[]
        {
            AddToggle("SSC1SP1", canvasSettings, setpointLines.ShowHideSetpointLineSSC1SP1),
            AddToggle("SSC1SP2", canvasSettings, setpointLines.ShowHideSetpointLineSSC1SP2),
            AddToggle("SSC2SP1", canvasSettings, setpointLines.ShowHideSetpointLineSSC2SP1),
            AddToggle("SSC2SP2", canvasSettings, setpointLines.ShowHideSetpointLineSSC2SP2),
        };

        var fadeInOut = Add("FadeInOut", canvasObject);
        // Alpha starts at 0, so the overlay is invisible until PlayActionFadeInOut raises it while
        // Running is 1.
        fadeInOut.AddComponent<CanvasGroup>().alpha = 0;
        fadeInOut.AddComponent<PlayActionFadeInOut>();
        // UserBlockingObject starts inactive. While it is active, Program refuses every command
        // except wait and show.
        var userBlockingObject = Add("UserBlockingObject", canvasObject, active: false);
        var playActionButton = Add("PlayActionButton", canvasObject, 960, 120);
        var playActionButtonText = AddText("PlayActionButtonText", playActionButton, "PLAY ACTION");

        var hand = Add("Hand", canvasObject, 960, 40);
        var play = hand.AddComponent<PlayActions>();
        play.thisObject = hand;
        play.HandImg1 = Add("HandImg1", hand);
        play.HandImg2 = Add("HandImg2", hand, active: false);
        play.HandImg3 = Add("HandImg3", hand, active: false);
        play.HandImg4 = Add("HandImg4", hand, active: false);
        play.FadeInOut = fadeInOut;
        play.MainScriptHolder = mainScriptHolder;
        play.SensorScriptHolder = sensor;
        play.FactoryReset = factoryReset;
        play.SchematicsController = schematics;
        play.UserBlockingObject = userBlockingObject;
        play.canvas = canvas;
        play.CanvasParameters = canvasParameters;
        play.ButtonIOLink = buttonIOLink;
        play.ButtonSensorParameters = buttonSensorParameters;
        play.ProcessData = processData;
        // PlayActions gets only bit 0 and bytes 2 and 4, which are indices 0, 1 and 3 of the
        // arrays.
        play.ProcessDataBit0 = bitFields[0];
        play.ProcessDataByte2 = hexFields[1];
        play.ProcessDataByte4 = hexFields[3];
        play.ProcessDataScript = processDataView.gameObject;
        play.BlueObject = blueObject;
        play.PanelParms = panelParms;
        play.ParamterSO1 = parameters.ParamterSO1;
        play.ParameterRemote = parameters.ParameterRemote;
        play.ParameterSSC1Mode = parameters.ParameterSSC1Mode;
        play.ParameterOutput2 = parameters.ParameterOutput2;
        play.SSC1SP1 = toggles[0];
        play.SSC1SP2 = toggles[1];
        play.SSC2SP1 = toggles[2];
        play.SSC2SP2 = toggles[3];
        play.CanvasSettings = canvasSettings;
        play.TrimmerButton = trimmer.gameObject;
        play.TrimmerButtonLeft = trimmer.TrimmerButtonLeft;
        play.PointingArrow = Add("PointingArrow", canvasObject, active: false);
        play.PlayActionButtonText = playActionButtonText;

        // The tutorial's children are its languages, each holding the pages; page 1 is shown.
        var tutorial = Add("Tutorial", canvasObject, 500, 900).AddComponent<TutorialTextChange>();
        tutorial.Languages = new List<string> { "English", "Deutsch" };
        foreach (var language in tutorial.Languages)
        {
            // Each language gets a child object named after it, holding pages named like
            // "EnglishPage1" through "DeutschPage45".
            var pages = Add(language, tutorial.gameObject);
            for (int page = 1; page <= TutorialPages; page++)
            {
                // Only EnglishPage1 starts active, and each page's text is its language and page
                // number.
                AddText(language + "Page" + page, pages, language + " page " + page, active: language == "English" && page == 1);
            }
        }
        tutorial.MainScriptHolder = mainScriptHolder;
        tutorial.PlayActionScript = hand;
        tutorial.PlayActionButton = playActionButton;
        tutorial.PageOfPage = AddText("PageOfPage", canvasObject, "", 500, 700);
        // Each page number 1 to 45 maps to whether it appears in PagesWithPlayAction; page 7 gives
        // true and page 1 gives false.
        tutorial.PagesWithPlayAction = Enumerable.Range(1, TutorialPages).Select(page => PagesWithPlayAction.Contains(page)).ToList();
        tutorial.ProcessDataExplanation = Add("ProcessDataExplanation", canvasObject, active: false);
        tutorial.SwitchingModePanel = Add("SwitchingModePanel", canvasObject, active: false);
        tutorial.ModeSingle = Add("ModeSingle", tutorial.SwitchingModePanel);
        tutorial.ModeTwo = Add("ModeTwo", tutorial.SwitchingModePanel);
        tutorial.ModeWindowed = Add("ModeWindowed", tutorial.SwitchingModePanel);
        tutorial.TimerModesPanel = Add("TimerModesPanel", canvasObject, active: false);
        tutorial.TOn = Add("TOn", tutorial.TimerModesPanel);
        tutorial.TOff = Add("TOff", tutorial.TimerModesPanel);
        tutorial.TOnAndTOff = Add("TOnAndTOff", tutorial.TimerModesPanel);
        tutorial.LeadingEdge = Add("LeadingEdge", tutorial.TimerModesPanel);
        tutorial.TrailingEdge = Add("TrailingEdge", tutorial.TimerModesPanel);
        tutorial.TeachModesPanel = Add("TeachModesPanel", canvasObject, active: false);
        tutorial.SinglePointSingleValue = Add("SinglePointSingleValue", tutorial.TeachModesPanel);
        tutorial.SinglePointTwoValue = Add("SinglePointTwoValue", tutorial.TeachModesPanel);
        tutorial.WindowSingleValue = Add("WindowSingleValue", tutorial.TeachModesPanel);
        tutorial.TwoPointTwoValue = Add("TwoPointTwoValue", tutorial.TeachModesPanel);

        // The scene starts: every script's Start and first Update.
        EngineLoop.RunFrame(FrameLength);
    }

    /// <summary>
    /// Returns null for an unknown name, which Program turns into "no object named".
    /// </summary>
    public GameObject Find(string name) => Objects.FirstOrDefault(o => o.name == name);

    /// <summary>
    /// An unknown name makes Find return null, and calling GetComponent on it then throws a
    /// NullReferenceException.
    /// </summary>
    public T Get<T>(string name) => Find(name).GetComponent<T>();

    /// <summary>
    /// The shared parameter table, indexed as [row, column]. SensorLine reads rows 60, 62 and 69
    /// from it.
    /// </summary>
    public object[,] Parameters => Get<SensorParameterList>("SensorScriptHolder").Parameters;

    public void Run(float seconds)
    {
        // The frame count is seconds / 0.02, rounded to even. wait 1 runs 50 frames, wait 0.03
        // gives 1.5 and rounds to 2, wait 0.01 gives 0.5 and rounds to 0, and a negative time runs
        // none.
        for (int frame = (int)Math.Round(seconds / FrameLength); frame > 0; frame--)
        {
            EngineLoop.RunFrame(FrameLength);
        }
    }

    /// <summary>The user drags the blue object to a design point.</summary>
    public void Drag(float x, float y)
    {
        // Multiplying by scaleFactor undoes MainScript's division. A drag to 700, 620 is then 200
        // units above the face, which gives 40,000,000 / 40,000 = 1000.
        float scale = Get<Canvas>("Canvas").scaleFactor;
        Find("BlueObject").transform.position = new Vector3(x * scale, y * scale);
    }

    /// <summary>One line of the sensor, as the screen shows it.</summary>
    public string SensorLine()
    {
        var m = Get<SensorMainScript>("SensorScriptHolder");
        var p = Parameters;
        Func<bool, int> bit = b => b ? 1 : 0;
        // IOLINK prints the process data word as eight hex digits, the same four bytes
        // IOLinkProcessData shows. SP60 and SP62 print columns 1 and 2 of their rows, and SP69
        // prints column 0, which the trimmer moves.
        return $"t={Time.time:0.00} ANALOG={m.ANALOG_VALUE} SSC1={bit(m.SSC1)} SSC2={bit(m.SSC2)} SO1={bit(m.SO1)} SO2={bit(m.SO2)} " +
            $"PIN4={bit(m.PIN4)} PIN2={bit(m.PIN2)} IOLINK={m.PIN4_IOlink:X8} TEMP={m.TEMPERATURE_MEASURE} TA={bit(m.TA)} " +
            $"YELLOW={bit(m.YellowLED)} GREEN={bit(m.GreenLED)} TEACH={Get<SensorTeach>("SensorScriptHolder").Wire_Teach_State} " +
            $"SP60={p[60, 1]}/{p[60, 2]} SP62={p[62, 1]}/{p[62, 2]} SP69={p[69, 0]}";
    }

    GameObject Add(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var created = new GameObject(name);
        // The parent is set before localPosition, so x and y are relative to the parent. With no
        // parent they are world coordinates.
        created.transform.parent = parent?.transform;
        created.transform.localPosition = new Vector3(x, y);
        // Activation comes last, and the object is registered in Objects whether it is active or
        // not, so Find also reaches hidden objects.
        created.SetActive(active);
        Objects.Add(created);
        return created;
    }

    GameObject AddText(string name, GameObject parent, string text, float x = 0, float y = 0, bool active = true)
    {
        var created = Add(name, parent, x, y, active);
        created.AddComponent<Text>().text = text;
        return created;
    }

    Dropdown AddDropdown(string name, GameObject parent, int value, UnityAction<int> onValueChanged)
    {
        var dropdown = Add(name, parent).AddComponent<Dropdown>();
        dropdown.value = value;
        // The listener receives the new index each time the dropdown's value changes.
        dropdown.onValueChanged.AddListener(onValueChanged);
        return dropdown;
    }

    Toggle AddToggle(string name, GameObject parent, UnityAction<bool> onValueChanged)
    {
        var toggle = Add(name, parent).AddComponent<Toggle>();
        toggle.onValueChanged.AddListener(onValueChanged);
        return toggle;
    }
}

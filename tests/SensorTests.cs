/*
 * Checks the simulated sensor through the public state of SensorMainScript and SensorTeach and
 * through the shared parameter table. Each test sets the table by writing Parameters[row,
 * subindex] directly or through menu and schematics messages, moves the object with Scene.Drag or
 * Analog, lets frames pass with Scene.Run, and then reads channels, outputs, pins, LEDs or the
 * table. The later theories pin down exact rules: hysteresis bands, safety ratings, channel logic,
 * timer modes, process data bits, temperature limits and teach timing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>What the sensor does, then the rules it rests on.</summary>
public class SensorTests : SceneTest
{
    /// <summary>
    /// SensorTeach lives on the same holder as SensorMainScript and exposes the wire teach state as
    /// a string.
    /// </summary>
    SensorTeach Teach => Scene.Get<SensorTeach>("SensorScriptHolder");

    [Fact]
    public void DraggingTheObjectSetsTheAnalogValueFromItsDistance()
    {
        // Analog's formula, 700 + sqrt(40000000 / value), gives 900 for 1000, because sqrt(40000)
        // is 200.
        Scene.Drag(900, 420);
        Scene.Run(0.02f);
        Assert.Equal(1000, Sensor.ANALOG_VALUE);
        // At x 700 the formula would need an infinite value; the reading is expected to saturate
        // at 65535, the 16-bit maximum.
        Scene.Drag(700, 420);
        Scene.Run(0.02f);
        Assert.Equal(65535, Sensor.ANALOG_VALUE);
    }

    [Fact]
    public void SwitchingChannel1SwitchesWhenTheObjectComesNear()
    {
        Scene.Drag(850, 420);
        Scene.Run(0.1f);
        Assert.True(Sensor.SSC1);
        // Keeping x but moving y to 150 is expected to turn SSC1 off.
        Scene.Drag(850, 150);
        Scene.Run(0.1f);
        Assert.False(Sensor.SSC1);
    }

    [Fact]
    public void SwitchingChannel2UsesItsOwnSetPoint()
    {
        // Only channel 2's set point moves; channel 1 keeps the default 1000, so SSC1 stays on at
        // 1600 while SSC2 turns off at 2000.
        Parameters[62, 1] = 1500;
        Analog(1600);
        Assert.True(Sensor.SSC2);
        Parameters[62, 1] = 2000;
        Scene.Run(0.02f);
        Assert.False(Sensor.SSC2);
        Assert.True(Sensor.SSC1);
    }

    [Fact]
    public void QualityOfRunIsLostInsideTheSwitchingBand()
    {
        Analog(2000);
        Assert.True(Sensor.SSC1SAFE_STATUS);
        // 970 lies in the band just below set point 1000, where the quality of run is lost though
        // SSC1 still switches.
        Analog(970);
        Assert.False(Sensor.SSC1SAFE_STATUS);
    }

    [Fact]
    public void OutputChannel1DelaysSO1WithItsTimer()
    {
        // These are the settings of the 1 s timer in mode 1 of TimerModesDelayOrPulseTheOutput, an
        // on-delay.
        Parameters[64, 3] = 1;
        Parameters[64, 4] = 1;
        Parameters[64, 5] = 1;
        Analog(2000);
        Assert.True(Sensor.MUX1);
        Assert.False(Sensor.SO1);
        Assert.True(Sensor.GetComponent<SensorChannel1>().LEDFlashing);
        // 1.1 s is just past the 1 s delay, so SO1 turns on and the LED stops flashing.
        Scene.Run(1.1f);
        Assert.True(Sensor.SO1);
        Assert.False(Sensor.GetComponent<SensorChannel1>().LEDFlashing);
    }

    [Fact]
    public void OutputChannel2InvertsSwitchingChannel1ByDefault()
    {
        Analog(2000);
        Assert.False(Sensor.SO2);
        Analog(500);
        Assert.True(Sensor.SO2);
    }

    [Fact]
    public void Pin4CarriesSO1AndTheMasterReadsTheProcessData()
    {
        Analog(2000);
        Assert.True(Sensor.PIN4);
        // The IO-Link word stays 0 until the master is connected.
        Assert.Equal(0, Sensor.PIN4_IOlink);
        Click("MainScriptHolder", "ConnectToIOLinkMaster");
        Scene.Run(0.02f);
        // 131073 holds the analog value 2000 in the upper 16 bits and bit 0 set, matching the 07
        // D0 00 01 the process data view shows.
        Assert.Equal((2000 << 16) + 1, Sensor.PIN4_IOlink);
    }

    [Fact]
    public void Pin2InInputModesFollowsTheSchematicsButton()
    {
        Click("CanvasParameters", "ShowInfoBox");
        // The dropdown index is the parameter value, so index 4 writes 4 into row 65, subindex 1.
        Scene.Get<Dropdown>("ParameterOutput2").value = 4;
        Click("SchematicsController", "ButtonHighPressed", true);
        Scene.Run(0.1f);
        Assert.True(Sensor.PIN2);
        Assert.True(Sensor.EXT_INPUT);
        Click("SchematicsController", "ButtonHighPressed", false);
        // Index 5 is expected to turn the same button press into a logic input and no longer an
        // external one.
        Scene.Get<Dropdown>("ParameterOutput2").value = 5;
        Click("SchematicsController", "ButtonHighPressed", true);
        Scene.Run(0.1f);
        Assert.True(Sensor.LOGIC_INPUT);
        Assert.False(Sensor.EXT_INPUT);
    }

    [Fact]
    public void TheThermometerRaisesTheTemperatureAlarmAboveItsLimit()
    {
        Assert.False(Sensor.TA);
        // By the mapping fixed in TemperatureEqualToALimitDoesNotAlarm, slider 0.9 gives 130,
        // above the upper limit 120.
        Click("Thermometer", "UpdateThermometer", 0.9f);
        Scene.Run(0.02f);
        Assert.Equal(130, Sensor.TEMPERATURE_MEASURE);
        Assert.True(Sensor.TA);
    }

    [Fact]
    public void YellowShowsPin4AndGreenTheQualityOfRun()
    {
        Analog(2000);
        Assert.True(Sensor.YellowLED);
        Assert.True(Sensor.GreenLED);
        // At 970 SO1 still drives pin 4, so yellow stays on, while green shows the lost quality of
        // run.
        Analog(970);
        Assert.True(Sensor.YellowLED);
        Assert.False(Sensor.GreenLED);
        Analog(500);
        Assert.False(Sensor.YellowLED);
    }

    [Fact]
    public void TeachingByWireAndFromTheMenuStoresTheAnalogValue()
    {
        Click("CanvasParameters", "ShowInfoBox");
        // Output 2 mode 6 makes the schematics button a teach wire.
        Scene.Get<Dropdown>("ParameterOutput2").value = 6;
        Analog(1234);
        Click("SchematicsController", "ButtonHighPressed", true);
        // A 4 s hold falls inside the release window; the 2 and 8 s holds in
        // WireTeachOutsideTheReleaseWindowTeachesNothing do not.
        Scene.Run(4);
        Click("SchematicsController", "ButtonHighPressed", false);
        Assert.Equal(1234, Parameters[60, 1]);
        Assert.Equal("BLINK_SUCCES", Teach.Wire_Teach_State);
        // 4.1 s more ends the success blink and the state returns to IDLE.
        Scene.Run(4.1f);
        Assert.Equal("IDLE", Teach.Wire_Teach_State);
        Analog(800);
        Click("SensorScriptHolder", "SP1SingleValueTeach");
        Assert.Equal(800, Parameters[60, 1]);
    }

    [Fact]
    public void TurningTheTrimmerLeftLowersTheIndirectSetPointDownTo0()
    {
        var trimmer = Scene.Get<GuiTrimmerAdjust>("TrimmerButton");
        Click("TrimmerButton", "ToggleButtonsVisibility");
        Assert.True(Active("TrimmerButtonLeft"));
        // RotatingDirection false is the left turn.
        trimmer.RotatingDirection = false;
        trimmer.IsRotating = true;
        // One second takes the value from the factory 1000 to 750, a fall of 250 per second.
        Scene.Run(1);
        trimmer.IsRotating = false;
        Assert.Equal(750, Parameters[69, 0]);
        Assert.Equal(750, Sensor.TRIMMERVALUE);
        // 800 is now above the set point of 750, so channel 1 is expected to switch.
        Analog(800);
        Assert.True(Sensor.SSC1);
        trimmer.IsRotating = true;
        // At 250 per second, four more seconds would reach -750, so 0 is a floor.
        Scene.Run(4);
        Assert.Equal(0, Parameters[69, 0]);
    }

    [Fact]
    public void WindowAndTwoPointModesForceSetPointMode0()
    {
        // Row 61, subindex 2 is SSC1 mode and row 68, subindex 0 the set point mode; modes 2 and 3
        // reset it to 0 within a frame, while mode 1 leaves 1 as it is.
        Parameters[61, 2] = 2;
        Scene.Run(0.02f);
        Assert.Equal(0, Parameters[68, 0]);
        Parameters[68, 0] = 2;
        Parameters[61, 2] = 3;
        Scene.Run(0.02f);
        Assert.Equal(0, Parameters[68, 0]);
        Parameters[68, 0] = 1;
        Parameters[61, 2] = 1;
        Scene.Run(0.02f);
        Assert.Equal(1, Parameters[68, 0]);
    }

    [Fact]
    public void FactoryResetRestoresTheDefaults()
    {
        Parameters[61, 2] = 3;
        Parameters[69, 0] = 5;
        Click("FactoryReset", "ResetParametersToFactoryDefault");
        Assert.Equal(1, Parameters[61, 2]);
        Assert.Equal(1000, Parameters[69, 0]);
    }

    // Set points 1000 and 2000, hysteresis 6 %: each step is "analog:expected output".
    [Theory]
    [InlineData(1, "1001:1 950:1 939:0 990:0")]
    [InlineData(2, "1500:1 2001:0 1900:0 1800:1 950:1 939:0")]
    [InlineData(3, "1500:0 2001:1 1500:1 999:0")]
    public void SwitchingChannelsFollowTheirModeWithHysteresis(int mode, string steps)
    {
        // Both channels get the same settings, so SSC1 and SSC2 must agree at every step. In mode
        // 1 the output stays on down to 950 and is off at 939; in mode 2 it turns off above 2000
        // and back on by 1800; mode 3 turns on above 2000 and off below 1000.
        Parameters[60, 2] = 2000;
        Parameters[62, 2] = 2000;
        Parameters[61, 2] = mode;
        Parameters[63, 2] = mode;
        foreach (var step in steps.Split(' '))
        {
            var parts = step.Split(':');
            Analog(int.Parse(parts[0]));
            Assert.Equal(parts[1] == "1", Sensor.SSC1);
            Assert.Equal(parts[1] == "1", Sensor.SSC2);
        }
    }

    [Fact]
    public void InvertedLogicFlipsBothSwitchingChannels()
    {
        // Subindex 1 of rows 61 and 63 set to 1 inverts each channel.
        Parameters[61, 1] = 1;
        Parameters[63, 1] = 1;
        Analog(2000);
        Assert.False(Sensor.SSC1);
        Assert.False(Sensor.SSC2);
        Analog(500);
        Assert.True(Sensor.SSC1);
        Assert.True(Sensor.SSC2);
    }

    // Set points 1000 and 2000, hysteresis 6 %, safe limit 15 %.
    [Theory]
    [InlineData(0, 2000, 0)]
    [InlineData(1, 2000, 255)]
    [InlineData(1, 1075, 50)]
    [InlineData(1, 970, 0)]
    [InlineData(1, 865, 50)]
    [InlineData(2, 1500, 126)]
    [InlineData(2, 1950, 0)]
    [InlineData(3, 1500, 0)]
    [InlineData(3, 2150, 50)]
    [InlineData(3, 925, 50)]
    public void SafetyRatingMeasuresTheDistanceFromTheSwitchingPoints(int mode, int analog, int rating)
    {
        Parameters[60, 2] = 2000;
        Parameters[62, 2] = 2000;
        Parameters[61, 2] = mode;
        Parameters[63, 2] = mode;
        // In mode 1, 1075 and 865 lie 105 above and below 970, which rates 0, and both rate 50.
        Analog(analog);
        Assert.Equal(rating, Sensor.SSC1SAFE);
        Assert.Equal(rating, Sensor.SSC2SAFE);
    }

    // A safe limit of 0 leaves no span to scale by, while the 6 % hysteresis does not: outside the
    // band the rating is the maximum.
    [Theory]
    [InlineData(1, 2000)]
    [InlineData(2, 500)]
    public void SafeLimit0RatesTheMaximumOutsideTheBand(int mode, int analog)
    {
        Parameters[60, 2] = 2000;
        Parameters[62, 2] = 2000;
        Parameters[61, 2] = mode;
        Parameters[63, 2] = mode;
        Parameters[73, 1] = 0;
        Parameters[73, 2] = 0;
        Analog(analog);
        Assert.Equal(255, Sensor.SSC1SAFE);
        Assert.Equal(255, Sensor.SSC2SAFE);
    }

    [Fact]
    public void QualityOfRunSwitchesOnAt100AndOffAt80()
    {
        // 1135 reads true on the way down and false on the way up, so the status keeps its last
        // state between the two thresholds.
        foreach (var (analog, status) in new[] { (1150, true), (1135, true), (1120, false), (1135, false), (1150, true) })
        {
            Analog(analog);
            Assert.Equal(status, Sensor.SSC1SAFE_STATUS);
            Assert.Equal(status, Sensor.SSC2SAFE_STATUS);
        }
    }

    // Channel 1 takes SSC1 and channel 2 SSC2; SSC2 switches at 1500, so 2000, 1200 and 500 give
    // both on, only SSC1 on, both off.
    [Theory]
    [InlineData(64)]
    [InlineData(65)]
    public void ChannelLogicCombinesBothChannelsSources(int row)
    {
        // Subindex 2 picks the source: 1 for SSC1 on row 64 and 2 for SSC2 on row 65.
        Parameters[64, 2] = 1;
        Parameters[65, 2] = 2;
        Parameters[62, 1] = 1500;
        Parameters[row, 8] = 0;
        foreach (var (logic, expected) in new[] { (1, "100"), (2, "110"), (3, "010") })
        {
            // By the expected strings, logic 1 is on only when both channels are on, 2 when either
            // is on, and 3 when exactly one is on.
            Parameters[row, 7] = logic;
            var seen = "";
            foreach (var analog in new[] { 2000, 1200, 500 })
            {
                Analog(analog);
                seen += (row == 64 ? Sensor.SO1 : Sensor.SO2) ? "1" : "0";
            }
            Assert.Equal(expected, seen);
        }
    }

    // A 1 s timer; the output 0.5 s and 1.5 s after the object comes near, then after it leaves.
    [Theory]
    [InlineData(64, 1, "0100")]
    [InlineData(64, 2, "1110")]
    [InlineData(64, 3, "0110")]
    [InlineData(64, 4, "1000")]
    [InlineData(64, 5, "0010")]
    [InlineData(65, 1, "0100")]
    [InlineData(65, 2, "1110")]
    [InlineData(65, 3, "0110")]
    [InlineData(65, 4, "1000")]
    [InlineData(65, 5, "0010")]
    public void TimerModesDelayOrPulseTheOutput(int row, int mode, string expected)
    {
        Parameters[row, 2] = 1;
        Parameters[row, 3] = mode;
        Parameters[row, 4] = 1;
        Parameters[row, 5] = 1;
        Parameters[row, 8] = 0;
        // Two seconds pass first, longer than the 1 s timer.
        Scene.Run(2);
        var seen = "";
        foreach (var analog in new[] { 2000, 500 })
        {
            // Analog itself runs 0.04 s, so the samples fall 0.54 and 1.54 s after each move. The
            // strings read: mode 1 delays turning on, 2 delays turning off, 3 does both, 4 pulses
            // on arrival and 5 pulses on leaving.
            Analog(analog);
            for (int sample = 0; sample < 2; sample++)
            {
                Scene.Run(sample == 0 ? 0.5f : 1);
                seen += (row == 64 ? Sensor.SO1 : Sensor.SO2) ? "1" : "0";
            }
        }
        Assert.Equal(expected, seen);
    }

    [Fact]
    public void ProcessDataCarriesOnlyTheSelectedBits()
    {
        Click("MainScriptHolder", "ConnectToIOLinkMaster");
        Parameters[70, 1] = 0;
        Parameters[70, 2] = 0;
        Parameters[70, 4] = 1;
        Parameters[70, 5] = 1;
        Parameters[70, 8] = 1;
        Click("Thermometer", "UpdateThermometer", 0.9f);
        Analog(2000);
        // At 2000 only bits 8, 9 and 12 are set; at 500 bits 1 and 12 are set. Bit 12 is set in
        // both because only the analog value changes between the two readings.
        Assert.Equal(256 + 512 + 4096, Sensor.PIN4_IOlink);
        Analog(500);
        Assert.Equal(2 + 4096, Sensor.PIN4_IOlink);
    }

    [Fact]
    public void OutputStageModesDriveOrReleaseThePins()
    {
        Analog(2000);
        // With both output stage modes at 0, neither pin is driven, even though the object is
        // near.
        Parameters[64, 1] = 0;
        Parameters[65, 1] = 0;
        Scene.Run(0.02f);
        Assert.False(Sensor.PIN4);
        Assert.False(Sensor.PIN2);
        Parameters[64, 1] = 2;
        Parameters[65, 1] = 3;
        Analog(500);
        Assert.False(Sensor.PIN4);
        Assert.True(Sensor.PIN2);
        Parameters[64, 1] = 7;
        Analog(2000);
        Assert.False(Sensor.PIN4);
    }

    [Fact]
    public void TemperatureEqualToALimitDoesNotAlarm()
    {
        // The pairs fit temperature = 200 × slider − 50: for example, 0.855 gives 121. A reading
        // at 120 or -30 stays quiet, and one degree past either limit alarms.
        foreach (var (slider, temperature, alarm) in new[] { (0.85f, 120, false), (0.855f, 121, true), (0.1f, -30, false), (0.095f, -31, true) })
        {
            Click("Thermometer", "UpdateThermometer", slider);
            Scene.Run(0.02f);
            Assert.Equal(temperature, Sensor.TEMPERATURE_MEASURE);
            Assert.Equal(alarm, Sensor.TA);
        }
    }

    [Theory]
    [InlineData(2, "WAIT1")]
    [InlineData(8, "WAIT2")]
    [InlineData(11, "RANOUT")]
    [InlineData(13, "IDLE")]
    public void WireTeachOutsideTheReleaseWindowTeachesNothing(int held, string stateWhileHeld)
    {
        Parameters[65, 1] = 6;
        Analog(1234);
        Click("SchematicsController", "ButtonHighPressed", true);
        // The state while the button is held names the phase the hold reached.
        Scene.Run(held);
        Assert.Equal(stateWhileHeld, Teach.Wire_Teach_State);
        Click("SchematicsController", "ButtonHighPressed", false);
        Assert.Equal("IDLE", Teach.Wire_Teach_State);
        // Releasing outside the window leaves the default set point 1000 untouched.
        Assert.Equal(1000, Parameters[60, 1]);
    }

    [Fact]
    public void MenuTeachWritesTheSelectedChannelsWithTheHysteresisOffset()
    {
        // Teaches the two points 1000 and 2000 through the menu messages.
        void TwoValueTeach()
        {
            Analog(1000);
            Click("SensorScriptHolder", "SP1TwoValueTeachTP1");
            Analog(2000);
            Click("SensorScriptHolder", "SP1TwoValueTeachTP2");
        }
        TwoValueTeach();
        // In the default mode the set point is the midpoint 1500 plus 30; in mode 3 it is the
        // plain midpoint.
        Assert.Equal(1530, Parameters[60, 1]);
        Parameters[61, 2] = 3;
        TwoValueTeach();
        Assert.Equal(1500, Parameters[60, 1]);
        // With row 58 at 2, only channel 2 is taught, so channel 1 keeps 1500; its hysteresis of
        // 10 gives 1550.
        Parameters[58, 0] = 2;
        Parameters[63, 3] = 10;
        TwoValueTeach();
        Assert.Equal(1550, Parameters[62, 1]);
        Assert.Equal(1500, Parameters[60, 1]);
        // With 255, the single value teach writes both channels' second set points.
        Parameters[58, 0] = 255;
        Analog(700);
        Click("SensorScriptHolder", "SP2SingleValueTeach");
        Assert.Equal(700, Parameters[60, 2]);
        Assert.Equal(700, Parameters[62, 2]);
    }

    /// <summary>
    /// Counts the frames in which the LED is lit; the float loop can add or drop one frame, so
    /// callers assert a range.
    /// </summary>
    int FramesOn(float seconds, System.Func<bool> led)
    {
        int on = 0;
        for (float run = 0; run < seconds; run += SensorScene.FrameLength)
        {
            Scene.Run(SensorScene.FrameLength);
            on += led() ? 1 : 0;
        }
        return on;
    }

    [Fact]
    public void LedsBlinkByTeachStateAndConnectionAndIndication0SwitchesThemOff()
    {
        Parameters[65, 1] = 6;
        Click("SchematicsController", "ButtonHighPressed", true);
        Assert.InRange(FramesOn(2, () => Sensor.YellowLED), 8, 12);
        Click("SchematicsController", "ButtonHighPressed", false);
        Click("MainScriptHolder", "ConnectToIOLinkMaster");
        Assert.InRange(FramesOn(2, () => Sensor.GreenLED), 85, 95);
        // Indication 0 in row 78 turns both LEDs off even while connected.
        Parameters[78, 0] = 0;
        Scene.Run(0.02f);
        Assert.False(Sensor.GreenLED || Sensor.YellowLED);
    }

    [Fact]
    public void YellowFlashesAtAHundredthOfTheTimerWhileTheDelayRuns()
    {
        // With a timer setting of 5, a hundredth is 0.05 s.
        Parameters[64, 3] = 1;
        Parameters[64, 4] = 1;
        Parameters[64, 5] = 5;
        Analog(2000);
        var toggles = new List<float>();
        bool yellow = Sensor.YellowLED;
        for (int frame = 0; frame < 50; frame++)
        {
            Scene.Run(SensorScene.FrameLength);
            if (Sensor.YellowLED != yellow)
            {
                yellow = Sensor.YellowLED;
                toggles.Add(Time.time);
            }
        }
        Assert.True(toggles.Count > 5);
        for (int i = 1; i < toggles.Count; i++)
        {
            // Toggles are seen only on frame boundaries, so each interval is 0.05 s rounded up by
            // up to one frame.
            Assert.InRange(toggles[i] - toggles[i - 1], 0.049f, 0.05f + SensorScene.FrameLength);
        }
    }
}

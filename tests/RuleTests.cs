/*
 * Checks the panel's input limits, branch choices and error messages through the same form, unit
 * and profile helpers as the scenario tests. Refused input is expected to raise one message box
 * and leave the profile and the unit unchanged. Message texts are compared exactly, spacing and
 * punctuation included. Several tests set environment variables that the unit and the device list
 * read: a temperature to report and a flag that hides the unit.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LandaTec.Tests
{
    // The rules, branches and error paths that the panel's controls rest on.
    public class RuleTests : FormTest
    {
        /// <summary>
        /// Shared by the goto, preset and set-position checks; some paths add text to its end.
        /// </summary>
        const string Range = "Please enter a numeric value between 0 and 65535";

        [Fact]
        public void StepCount_OutsideOneTo999IsRefused_AndGoesOutAsHighAndLowByte()
        {
            Connected().rdoStep.Checked = true;
            // Both values just outside 1 to 999 are refused before anything is sent.
            foreach (string steps in new[] { "0", "1000" })
            {
                f.txtSteps.Text = steps;
                Assert.Equal(new[] { "Please enter a value between 1 and 999 in the Steps input field." }, Answer(DialogResult.OK, () => Mouse(f.Focus_In, "OnMouseDown")));
            }
            // After the refusals, the unit and LastPos are still at 5000.
            Assert.Equal(5000, unit.Position);
            Assert.Equal("5000", Get("LastPos"));
            // A decimal count is rounded: 2.5 goes out as 2 steps.
            f.txtSteps.Text = "2.5";
            Mouse(f.Focus_In, "OnMouseDown");
            // Stepping in 2 from 5000 gives 4998 on both sides, and both timers are running after
            // the move.
            Assert.Equal("4998|4998", f.txtCurrent.Text + "|" + unit.Position);
            Assert.True(f.tmrTemp.Enabled && f.tmrCurrent.Enabled);
            // Stepping out 2 returns to 5000.
            Mouse(f.Focus_Out, "OnMouseDown");
            Assert.Equal("5000|5000", f.txtCurrent.Text + "|" + Get("LastPos"));
            // Ignoring compensation while tracking leaves the position to the unit: only the
            // step count (300 = 1 * 256 + 44) moves it.
            f.chkIgnore.Checked = f.chkTrack.Checked = true;
            f.txtSteps.Text = "300";
            Mouse(f.Focus_In, "OnMouseDown");
            Assert.Equal(4700, unit.Position);
            // The unit moved to 4700, but the form still shows 5000.
            Assert.Equal("5000", f.txtCurrent.Text);
        }

        [Fact]
        public void PositionsAndStepSize_OutOfRangeAreRefused()
        {
            Connected();
            // 70000 is above 65535; non-numeric text adds a closing parenthesis to the message,
            // and a preset names its box.
            f.txtNewPos.Text = "70000";
            Assert.Equal(new[] { Range }, Answer(DialogResult.OK, () => f.btnGoto.PerformClick()));
            f.txtNewPos.Text = "far";
            Assert.Equal(new[] { Range + ")" }, Answer(DialogResult.OK, () => f.btnGoto.PerformClick()));
            f.txtP4.Text = "65536";
            Assert.Equal(new[] { Range + " for Preset 4" }, Answer(DialogResult.OK, () => f.btnP4.PerformClick()));
            // -1 and 65536 are refused both by the Set button and on leaving the box.
            f.txtCurrent.Text = "-1";
            Assert.Equal(new[] { Range }, Answer(DialogResult.OK, () => f.btnSet.PerformClick()));
            f.txtCurrent.Text = "65536";
            Assert.Equal(new[] { Range }, Answer(DialogResult.OK, () => Raise(f.txtCurrent, "OnLeave")));
            // The step size must be 1 to 100.
            f.txtSize.Text = "101";
            Assert.Equal(new[] { "Please enter a numeric value between 1 and 100" }, Answer(DialogResult.OK, () => Raise(f.txtSize, "OnLeave")));
            // None of the refusals changed the profile or the unit.
            Assert.Equal("5000|4", Get("LastPos") + "|" + Get("StepSize"));
            Assert.Equal(5000, unit.Position);
        }

        [Fact]
        public void Presets_OneBadSavesTheOthersButSendsNone()
        {
            Connected().txtP1.Text = "1500";
            f.txtP3.Text = "0";
            // Leaving any preset box checks all four; preset 3 at 0 is refused, since presets
            // start at 1.
            Assert.Equal(new[] { "Please enter a numeric value between 1 and 65535  (Preset 3)" }, Answer(DialogResult.OK, () => Raise(f.txtP1, "OnLeave")));
            // Preset1 is saved regardless, preset 3 keeps 3000, and the unit still holds 1000, so
            // nothing was sent.
            Assert.Equal("1500|3000", Get("Preset1") + "|" + Get("Preset3"));
            Assert.Equal(1000, unit.Presets[0]);
        }

        [Fact]
        public void Slope_IsCheckedThenSentInTenthsOrWholeSteps()
        {
            Connected();
            // Out-of-range and non-numeric slopes give the same message and reset the box to 0.
            foreach (string typed in new[] { "150", "steep" })
            {
                f.txtSlope.Text = typed;
                Assert.Equal(new[] { "Please enter a numeric value between -100 and 100" }, Answer(DialogResult.OK, () => Raise(f.txtSlope, "OnLostFocus")));
                Assert.Equal("0", f.txtSlope.Text);
            }
            // -1.5 goes out as 15 tenths with the sign flag clear.
            f.txtSlope.Text = "-1.5";
            Raise(f.txtSlope, "OnLostFocus");
            Assert.Equal("-1.5", Get("Slope"));
            Assert.Equal(15, unit.SlopeTenths);
            Assert.False(unit.SlopePositive);
            // The deluxe unit holds at most 25.5.
            f.txtSlope.Text = "50";
            Raise(f.txtSlope, "OnLostFocus");
            Assert.Equal("50", Get("Slope"));
            // 50 is saved as typed but sent as 255 tenths, the most one byte holds.
            Assert.Equal(255, unit.SlopeTenths);
            // A standard unit takes the slope in whole steps: 2.5 is sent as 2, positive.
            f.DELUXE = false;
            f.txtSlope.Text = "2.5";
            Raise(f.txtSlope, "OnLostFocus");
            Assert.Equal(2, unit.SlopeTenths);
            Assert.True(unit.SlopePositive);
        }

        [Fact]
        public void Temperature_BelowZeroInCelsiusAndFahrenheit_BlankWhenDisabled()
        {
            // -5.5 degrees reach the form as 550 hundredths with sign byte 0; the label pads to
            // two digits, giving -05.5.
            Environment.SetEnvironmentVariable("HID_SIM_TEMP", "-5.5");
            Connected();
            Raise(f.tmrTemp, "OnTick");
            Assert.Equal("-05.5° C", f.lblTemp.Text);
            f.btnSample.PerformClick();
            Assert.Equal("-5.50", f.txtTemp01.Text);
            // In Fahrenheit, -5.5 °C shows as +22.1 (-5.5 × 9/5 + 32).
            f.rdoDegF.Checked = true;
            Raise(f.tmrTemp, "OnTick");
            Assert.Equal("+22.1° F", f.lblTemp.Text);
            Environment.SetEnvironmentVariable("HID_SIM_TEMP", "-25");
            // While Fahrenheit is chosen, a sample at -25 °C is stored as -13.00.
            f.btnSample.PerformClick();
            Assert.Equal("-13.00", f.txtTemp02.Text);
            // Disabling temperature blanks the label on the next tick.
            f.chkDisable.Checked = true;
            Raise(f.tmrTemp, "OnTick");
            Assert.Equal("", f.lblTemp.Text);
        }

        [Fact]
        public void Sampling_NeedsAnIntervalAndWrapsAfterRow20()
        {
            Connected().chkSample.Checked = true;
            // Repeated sampling needs an interval from 1 to 59; 0 is refused and the timer stays
            // off.
            f.txtSample.Text = "0";
            Assert.Equal(new[] { "Interval must be an integer > 0 and < 60." }, Answer(DialogResult.OK, () => f.btnSample.PerformClick()));
            Assert.False(f.tmrSample.Enabled);
            f.chkSample.Checked = false;
            f.samplecount = 20;
            // A single sample at row 20 fills the last row and asks one question; Yes starts the
            // count over at 1.
            Assert.Single(Answer(DialogResult.Yes, () => f.btnSample.PerformClick()));
            Assert.Equal("5000", f.txtPos20.Text);
            Assert.Equal(1, f.samplecount);
            f.samplecount = 20;
            f.tmrSample.Enabled = true;
            // A timed sample at row 20 answered with No stops sampling and leaves the count at 21.
            Assert.Equal("Stopped sampling.", Answer(DialogResult.No, () => Raise(f.tmrSample, "OnTick")).Last());
            Assert.False(f.tmrSample.Enabled);
            Assert.Equal(21, f.samplecount);
        }

        [Fact]
        public void Table_ShortTableSlopeAndFileRoundTrip()
        {
            File.WriteAllText(Table, "5000\t10\r\n4900\t20\r\n4750\t30\r\n");
            Connected().txtPos02.Text = " 4950 ";
            // Temperatures 10, 20 and 30 average 20, and positions 5000, 4950 and 4750 average
            // 4900, so the fit is (-10×100 + 10×-150) / 200 = -12.5.
            f.btnCalc.PerformClick();
            Assert.Equal("-12.5000", f.txtSlope.Text);
            // Calculating writes the table back, with the typed spaces trimmed.
            Assert.Equal(new[] { "5000\t10", "4950\t20", "4750\t30" }, File.ReadAllLines(Table));
            using (var again = new main_frm())
            {
                again.Show();
                // A second form loads the saved file: row 3's temperature, and 4 as the next row.
                Assert.Equal("4950|30|4", again.txtPos02.Text + "|" + again.txtTemp03.Text + "|" + again.samplecount);
            }
            // A row at 0 degrees counts; a table at one temperature has no slope.
            f.txtTemp01.Text = "0";
            f.btnCalc.PerformClick();
            // With temperatures 0, 20 and 30 the fit is -3500 / 466.7 = -7.5.
            Assert.Equal("-7.5000", f.txtSlope.Text);
            f.txtTemp01.Text = f.txtTemp02.Text = f.txtTemp03.Text = "20";
            // Equal temperatures have no spread, so the slope shows as 0.0000.
            f.btnCalc.PerformClick();
            Assert.Equal("0.0000", f.txtSlope.Text);
        }

        [Fact]
        public void Connect_WithNoUnitShowsTheMessageAndStaysDisabled()
        {
            // The device list comes back empty while HID_SIM_UNPLUGGED is 1.
            Environment.SetEnvironmentVariable("HID_SIM_UNPLUGGED", "1");
            Open();
            // The message stands open past a temperature tick, as a user leaves it.
            Assert.Equal(new[] { "No LandaTec Unit Detected." }, Answer(DialogResult.OK, () => f.btnConnect.PerformClick(), 2500));
            Assert.False(f.Focus_In.Enabled);
            // The caption keeps its access-key ampersand, unlike the Connect text after a
            // disconnect.
            Assert.Equal("&Connect", f.btnConnect.Text);
        }

        [Fact]
        public void Connect_StandardUnitTakesSpeedAndPresetsFromTheProfile()
        {
            // With DELUXE off, connecting takes the speed and presets from the profile rather than
            // the unit, and the unit's Connected flag stays false.
            Open().DELUXE = false;
            Set("FSpeed", "3");
            Set("Preset1", "1111");
            unit.Speed = 8;
            unit.Presets[0] = 2222;
            f.btnConnect.PerformClick();
            Assert.Equal(3, f.TrackBar1.Value);
            Assert.Equal("3|1111", f.txtFSpeed.Text + "|" + f.txtP1.Text);
            Assert.False(unit.Connected);
        }

        [Fact]
        public void Connect_WhileTheDriverIsLinkedAsksFirst()
        {
            Open();
            Set("ASCOMLinked", "1");
            // A linked driver makes the form ask first; Yes keeps the manual controls disabled and
            // shows a second message.
            var texts = Answer(DialogResult.Yes, () => f.btnConnect.PerformClick());
            Assert.Equal("It looks like ASCOM is connected to the device is this correct?", texts.First());
            Assert.Equal("Software features remain disabled until ASCOM is disconnected", texts.Last());
            Assert.False(f.Focus_In.Enabled);
            Dispose();
            // A new form replays the case with No, which shows only the question and enables the
            // controls.
            Open();
            Assert.Single(Answer(DialogResult.No, () => f.btnConnect.PerformClick()));
            Assert.True(f.Focus_In.Enabled);
        }
    }
}

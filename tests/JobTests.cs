/*
 * Drives the focuser panel as a user would, one scenario per test. Each effect is checked in three
 * places: the form's controls, the profile values read back through Get, and the FocuserUnit state
 * reached through unit. The first test starts the whole program through Main; most others begin
 * with Connected(), which returns the form. Expected numbers follow from the unit's defaults:
 * position 5000, speed 5, presets 1000 to 4000, firmware 1.2.0 and 20 degrees.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LandaTec.Tests
{
    // One test for each thing a user does with the panel, each through the form as the program wires it.
    public class JobTests : FormTest
    {
        [Fact]
        public void Start_RunsMainFormWithDefaultsAndTheTable()
        {
            // One row in the table file fills row 1, so the next sample goes to row 2, hence
            // samplecount 2 in the assertion.
            File.WriteAllText(Table, "4500\t12.5\r\n");
            string row = null;
            bool focusEnabled = true;
            // A WinForms timer ticks only on the message loop that Main runs, so it is the way to
            // reach the form while Main blocks.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var shown = Application.OpenForms.OfType<main_frm>().FirstOrDefault(x => x.Visible);
                // Ticks can come before main_frm is shown; the handler waits for the visible one.
                if (shown == null) return;
                timer.Stop();
                row = shown.txtPos01.Text + "|" + shown.txtTemp01.Text + "|" + shown.samplecount;
                focusEnabled = shown.Focus_In.Enabled;
                // Main returns only once the main form closes, so without this click the test
                // would never finish.
                shown.ExitToolStripMenuItem.PerformClick();
            };
            timer.Start();
            My.MyApplication.Main(new string[0]);
            timer.Dispose();
            Assert.Equal("4500|12.5|2", row);
            Assert.False(focusEnabled);
            Assert.True(Profile.IsRegistered("ASCOM.LandaTec.Focuser"));
            // Defaults written on first start: speed 5, presets 1000 and 4000, last position 5000,
            // 10 steps, step size 4, Celsius, step mode 1 (full), slope 0 and no driver link.
            Assert.Equal("5|1000|4000|5000|10|4|C|1|0|0", string.Join("|", new[] { "FSpeed", "Preset1", "Preset4", "LastPos", "Steps", "StepSize", "CorF", "StepMode", "Slope", "ASCOMLinked" }.Select(Get)));
        }

        [Fact]
        public void Connect_FillsTheFormFromTheUnit()
        {
            // Each value differs from the unit's default, so every field proves it came from the
            // unit.
            unit.Speed = 7;
            unit.Presets[0] = 1234;
            unit.Position = 4321;
            unit.SlopeTenths = 25;
            unit.SlopePositive = false;
            Connected();
            Assert.Equal("Connected", f.btnConnect.Text);
            Assert.Equal(7, f.TrackBar1.Value);
            Assert.Equal("1.2.0", f.lblFirm1.Text + "." + f.lblFirm2.Text + "." + f.lblFirm3.Text);
            Assert.Equal("1234", f.txtP1.Text);
            Assert.Equal("4321", f.txtCurrent.Text);
            // The unit holds the slope as tenths plus a sign flag: 25 tenths, negative, shows as
            // -2.5.
            Assert.Equal("-2.5", f.txtSlope.Text);
            Assert.True(f.Focus_In.Enabled && f.tmrTemp.Enabled && f.tmrCurrent.Enabled && unit.Connected);
        }

        [Fact]
        public void Disconnect_StaysDisconnectedAfterTheNextPoll()
        {
            Connected().btnConnect.PerformClick();
            Assert.Equal("Connect", f.btnConnect.Text);
            Assert.False(unit.Connected);
            // Waits past the timers' next ticks; after a disconnect the polls must not turn the
            // controls back on.
            Pump(1300);
            Assert.False(f.Focus_In.Enabled);
            Assert.False(f.tmrTemp.Enabled);
        }

        [Fact]
        public void ContinuousMove_RunsWhileTheButtonIsDown()
        {
            // In continuous mode a press starts the motor (-1 in, +1 out) and the release stops
            // it; Running records each command.
            Connected().rdoCont.Checked = true;
            Mouse(f.Focus_In, "OnMouseDown");
            Assert.Equal(-1, unit.Running);
            Mouse(f.Focus_In, "OnMouseUp");
            Assert.Equal(0, unit.Running);
            Mouse(f.Focus_Out, "OnMouseDown");
            Assert.Equal(1, unit.Running);
            Mouse(f.Focus_Out, "OnMouseUp");
            Assert.Equal(0, unit.Running);
        }

        [Fact]
        public void SteppedMove_ChangesThePositionAndSurvivesThePoll()
        {
            Connected().rdoStep.Checked = true;
            f.txtSteps.Text = "300";
            // Stepping in 300 from 5000 gives 4700; the form, the profile's LastPos and the unit
            // must agree.
            Mouse(f.Focus_In, "OnMouseDown");
            Assert.Equal("4700", f.txtCurrent.Text);
            Assert.Equal("4700", Get("LastPos"));
            Assert.Equal(4700, unit.Position);
            // A position poll must keep 4700 rather than bring back an older value.
            Raise(f.tmrCurrent, "OnTick");
            Assert.Equal("4700", f.txtCurrent.Text);
            f.txtSteps.Text = "50";
            // Stepping out 50 from 4700 gives 4750.
            Mouse(f.Focus_Out, "OnMouseDown");
            Assert.Equal("4750", Get("LastPos"));
        }

        [Fact]
        public void Goto_MovesToTheNewPosition()
        {
            Connected().txtNewPos.Text = "5250";
            f.btnGoto.PerformClick();
            Assert.Equal("5250", f.txtCurrent.Text);
            Assert.Equal("5250", Get("LastPos"));
            Assert.Equal(5250, unit.Position);
            // A decimal target is rounded: 5100.4 goes to 5100.
            f.txtNewPos.Text = "5100.4";
            f.btnGoto.PerformClick();
            Assert.Equal("5100", f.txtCurrent.Text);
        }

        [Fact]
        public void Presets_AreSavedSentAndMovedTo()
        {
            Connected().txtP1.Text = "1500";
            // Leaving the box saves the preset and sends the presets to the unit, whose command
            // sets all four at once.
            Raise(f.txtP1, "OnLeave");
            Assert.Equal("1500", Get("Preset1"));
            Assert.Equal(1500, unit.Presets[0]);
            f.btnP1.PerformClick();
            Assert.Equal("1500", f.txtCurrent.Text);
            Assert.Equal(1500, unit.Position);
            // 2500.4 moves the unit to 2500, the same rounding as Goto.
            f.txtP2.Text = "2500.4";
            f.btnP2.PerformClick();
            Assert.Equal(2500, unit.Position);
        }

        [Fact]
        public void SetPosition_SavesTheTypedPosition()
        {
            Connected();
            // Entering the box stops the position poll so it cannot overwrite the typed value;
            // leaving it saves the value and restarts the poll.
            Raise(f.txtCurrent, "OnEnter");
            Assert.False(f.tmrCurrent.Enabled);
            f.txtCurrent.Text = "1234";
            Raise(f.txtCurrent, "OnLeave");
            Assert.Equal("1234", Get("LastPos"));
            Assert.True(f.tmrCurrent.Enabled);
            // The Set button saves the typed position without leaving the box.
            f.txtCurrent.Text = "2345";
            f.btnSet.PerformClick();
            Assert.Equal("2345", Get("LastPos"));
        }

        [Fact]
        public void Speed_IsShownSavedAndSent()
        {
            Connected().TrackBar1.Value = 8;
            // The test raises mouse-up after setting Value, since that is the event the form acts
            // on.
            Mouse(f.TrackBar1, "OnMouseUp");
            Assert.Equal("8", f.txtFSpeed.Text);
            Assert.Equal("8", Get("FSpeed"));
            Assert.Equal(8, unit.Speed);
        }

        [Fact]
        public void Settings_AreSavedAndSent()
        {
            // Half steps save StepMode 0; the step size is saved when its box is left.
            Connected().rdoHalf.Checked = true;
            f.chkSwap.Checked = true;
            f.rdoDegF.Checked = true;
            f.chkIgnore.Checked = true;
            f.chkDisable.Checked = true;
            f.txtSize.Text = "50";
            Raise(f.txtSize, "OnLeave");
            Assert.Equal("0|1|F|1|1|50", string.Join("|", new[] { "StepMode", "RevDirs", "CorF", "Ignore", "Disable", "StepSize" }.Select(Get)));
            Assert.True(unit.Reverse && unit.Fahrenheit && unit.Ignore);
            // Switching back gives StepMode 1 and C, and the unit's Fahrenheit flag clears.
            f.rdoFull.Checked = true;
            f.rdoDegC.Checked = true;
            Assert.Equal("1|C", Get("StepMode") + "|" + Get("CorF"));
            Assert.False(unit.Fahrenheit);
        }

        [Fact]
        public void TemperatureTick_ShowsTheUnitsTemperature()
        {
            Connected();
            // 20 degrees reach the form as 2000 hundredths; the label shows a sign, two digits and
            // one decimal.
            Raise(f.tmrTemp, "OnTick");
            Assert.Equal("+20.0° C", f.lblTemp.Text);
            Assert.Equal(20f, f.currenttemp);
        }

        [Fact]
        public void Sampling_FillsTheTableAndClearsIt()
        {
            // A single sample takes the current position and temperature into row 1, the
            // temperature with two decimals.
            Connected().btnSample.PerformClick();
            Assert.Equal("5000", f.txtPos01.Text);
            Assert.Equal("20.00", f.txtTemp01.Text);
            f.chkSample.Checked = true;
            f.txtSample.Text = "2";
            f.btnSample.PerformClick();
            // The interval is typed in minutes: 2 minutes is 120000 ms.
            Assert.Equal(120000, f.tmrSample.Interval);
            Assert.True(f.tmrSample.Enabled && f.btnStop.Enabled && !f.btnSample.Enabled);
            Raise(f.tmrSample, "OnTick");
            Assert.Equal("20.00", f.txtTemp02.Text);
            // Stopping shows one message, answered with OK.
            Assert.Equal(new[] { "Stopped sampling." }, Answer(DialogResult.OK, () => f.btnStop.PerformClick()));
            Assert.True(!f.tmrSample.Enabled && f.btnSample.Enabled);
            f.btn_Clear.PerformClick();
            Assert.Equal("", f.txtPos01.Text + f.txtTemp02.Text);
            // Clearing the table empties the rows and sets the next row back to 1.
            Assert.Equal(1, f.samplecount);
        }

        [Fact]
        public void Slope_FromAFullTableIsSavedAndSent()
        {
            // 20 rows on the line position = 5000 - 2.5 * temperature.
            File.WriteAllLines(Table, Enumerable.Range(5, 20).Select(k => (5000 - 5 * k) + "\t" + 2 * k));
            // The slope is the least-squares fit over all 20 rows, shown with four decimals, and
            // the file still has 20 lines afterwards.
            Connected().btnCalc.PerformClick();
            Assert.Equal("-2.5000", f.txtSlope.Text);
            Assert.Equal("-2.5000", Get("Slope"));
            // -2.5000 is sent as 25 tenths with the sign flag clear.
            Assert.Equal(25, unit.SlopeTenths);
            Assert.False(unit.SlopePositive);
            Assert.Equal(20, File.ReadAllLines(Table).Length);
        }

        [Fact]
        public void Tracking_MirrorsTheBoxesAndIsSent()
        {
            Connected().txtSlope.Text = "1.5";
            // Clicking either tracking box ticks the other, saves IsTracking and sends tracking on
            // with the slope: 1.5 goes as 15 tenths.
            Raise(f.chkTrack, "OnClick");
            Assert.True(f.chkTrack1.Checked);
            Assert.Equal("1", Get("IsTracking"));
            Assert.True(unit.Tracking);
            Assert.Equal(15, unit.SlopeTenths);
            Raise(f.chkTrack1, "OnClick");
            Assert.False(f.chkTrack.Checked);
            Assert.Equal("0", Get("IsTracking"));
            Assert.False(unit.Tracking);
        }

        [Fact]
        public void Poll_FollowsTheProfileAndTheDriverLink()
        {
            Connected();
            Set("LastPos", "3333");
            Set("ASCOMLinked", "1");
            // The poll takes the position from the profile, so a value written there by the driver
            // shows on the next tick; a linked driver disables the manual controls and the
            // temperature timer.
            Raise(f.tmrCurrent, "OnTick");
            Assert.Equal("3333", f.txtCurrent.Text);
            Assert.False(f.Focus_In.Enabled || f.tmrTemp.Enabled);
            // Button2 clears the link, and the next tick turns the controls back on.
            f.Button2.PerformClick();
            Assert.Equal("0", Get("ASCOMLinked"));
            Raise(f.tmrCurrent, "OnTick");
            Assert.True(f.Focus_In.Enabled && f.tmrTemp.Enabled);
        }

        [Fact]
        public void Views_NightVisionNetbookAndTable()
        {
            // Night vision turns the controls dark red and swaps the pictures; a second click
            // restores them.
            Open().NightVisionToolStripMenuItem.PerformClick();
            Assert.Equal(Color.DarkRed, f.btnConnect.BackColor);
            Assert.True(f.pb_nv.Visible && !f.pb_dv.Visible);
            f.NightVisionToolStripMenuItem.PerformClick();
            Assert.Equal(Color.Transparent, f.btnConnect.BackColor);
            // Netbook mode shrinks the window to 304 high and hides the position box; a second
            // click restores 568.
            f.NetbookModeToolStripMenuItem.PerformClick();
            Assert.Equal(new Size(507, 304), f.Size);
            Assert.False(f.txtCurrent.Visible);
            f.NetbookModeToolStripMenuItem.PerformClick();
            Assert.Equal(new Size(507, 568), f.Size);
            // btnExp widens the window to 1150 to show the table and narrows it back to 500.
            f.btnExp.PerformClick();
            Assert.Equal(1150, f.Width);
            f.btnExp.PerformClick();
            Assert.Equal(500, f.Width);
        }

        [Fact]
        public void About_OpensAndClosesWithOK()
        {
            string version = null;
            Open();
            // The About box is modal, so the check runs inside the callback while it is shown and
            // closes it with OK.
            Modal(about =>
            {
                version = ((frmAbout)about).lblVersion.Text;
                ((frmAbout)about).OKButton.PerformClick();
            }, () => f.AboutToolStripMenuItem.PerformClick());
            Assert.Equal("Version 1.2", version);
            // After OK the form is disposed or hidden; if disposed, MyForms builds a new one here,
            // which is not visible.
            Assert.True(My.MyProject.Forms.frmAbout.IsDisposed || !My.MyProject.Forms.frmAbout.Visible);
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            // Exit closes the main window and disposes it.
            Open().btnExit.PerformClick();
            Assert.True(f.IsDisposed);
        }
    }
}

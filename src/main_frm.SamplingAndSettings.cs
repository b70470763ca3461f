/*
 * Runs the form's temperature sampling table and its settings controls, along with the device
 * commands those controls send. Samples are taken by button or by tmrSample. Each one reads the
 * temperature over HID and writes the position and temperature into the next numbered pair of text
 * boxes in GroupBox2, tracked by the shared samplecount (rows 1 to 20). The table can be saved to
 * or loaded from compvalues.txt in the application folder. Settings handlers store their value in
 * the ASCOM Focuser profile under s_csDriverID, and several also send a command code through
 * fillbuffer, HidDevice.Write and emptybuffer, turning tmrTemp off around that work. tmrCurrent
 * polls the profile for the stored position and the ASCOMLinked flag, and locks the form while
 * that flag is true.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ASCOM;
using ASCOM.Helper;

using HIDLibrary;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LandaTec
{
    public partial class main_frm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Finds the first TextBox in GroupBox2 whose name contains namepart (case-sensitive) and
        /// whose last two characters read as the number idx, sets its text and stops. For example,
        /// namepart "txtTemp" with idx 7 matches a name ending in "07". When no box matches,
        /// nothing happens, so indexes outside the table are dropped silently.
        /// </summary>
        private void WriteControlArray(string namepart, int idx, string val)
        {
            foreach (Control c in GroupBox2.Controls)
            {
                if (c is System.Windows.Forms.TextBox == true)
                {
                    // Because && stops at the first false test, ToInteger only runs on
                    // two-character suffixes that already passed IsNumeric.
                    if ((Strings.InStr(c.Name, namepart, CompareMethod.Binary) != 0) && Versioned.IsNumeric(Strings.Right(c.Name, 2)) && Conversions.ToInteger(Strings.Right(c.Name, 2)) == idx)
                    {
                        c.Text = val;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same matching rule as WriteControlArray but returns the matching box's text, or
        /// the string "NotFound" when no box matches.
        /// </summary>
        private string ReadControlArray(string namepart, int idx)
        {
            foreach (Control c in GroupBox2.Controls)
            {
                if (c is System.Windows.Forms.TextBox == true)
                {
                    if ((Strings.InStr(c.Name, namepart, CompareMethod.Binary) != 0) && Versioned.IsNumeric(Strings.Right(c.Name, 2)) && Conversions.ToInteger(Strings.Right(c.Name, 2)) == idx)
                    {
                        return c.Text;
                    }
                }
            }
            return "NotFound";
        }

        /// <summary>
        /// Writes the table to compvalues.txt in the application folder, one
        /// "position&lt;TAB&gt;temperature" line per row starting at row 1, and replaces any
        /// earlier file.
        /// </summary>
        private void SaveTempValues()
        {
            int idx = 1;
            StreamWriter sw = new StreamWriter(AppDomain.CurrentDomain.BaseDirectory + "compvalues.txt");
            string str;
            do
            {
                str = Strings.Trim(ReadControlArray("txtPos", idx)) + "\t" + Strings.Trim(ReadControlArray("txtTemp", idx));
                // The loop ends at row 20 or at the first row whose line is under four characters.
                // Two empty boxes leave just the tab (length 1) and stop the save, so rows after a
                // blank one are never written, while "12\t5" (length 4) is kept.
                if (Strings.Len(str) < 4)
                {
                    break;
                }
                sw.WriteLine(str);
                idx = idx + 1;
            }
            while (idx <= 20);
            sw.Close();
        }

        /// <summary>
        /// Loads compvalues.txt line by line into rows 1, 2, 3 and onward, splitting each line at
        /// the tab into position and temperature.
        /// </summary>
        private void ReadTempValues()
        {
            int idx = 1;
            string[] splitArray = new string[3];
            StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "compvalues.txt");
            while (sr.Peek() > -1)
            {
                string str = sr.ReadLine();
                splitArray = Strings.Split(str, "\t", -1, CompareMethod.Binary);
                WriteControlArray("txtPos", idx, splitArray[0]);
                WriteControlArray("txtTemp", idx, splitArray[1]);
                idx = idx + 1;
                // Each loaded line adds one to samplecount, which keeps counting from whatever
                // value it held before the load. Lines beyond row 20 find no box and are dropped
                // by WriteControlArray.
                samplecount = samplecount + 1;
            }
            sr.Close();
        }

        /// <summary>
        /// Refuses to sample while btnConnect reads "&amp;Connect", which this handler takes to
        /// mean no device is connected. With chkSample checked it starts timed sampling; otherwise
        /// it takes a single sample at once.
        /// </summary>
        private void btnSample_Click(object sender, System.EventArgs e)
        {
            if (Operators.CompareString(btnConnect.Text, "&Connect", false) == 0)
            {
                MessageBox.Show("Connect to device first.", "LandaTec v1.2", MessageBoxButtons.OK);
                return;
            }
            if (chkSample.Checked == true)
            {
                if (!Versioned.IsNumeric(txtSample.Text) == true)
                {
                    MessageBox.Show("Interval must be an integer > 0 and < 60.", "LandaTec", MessageBoxButtons.OK);
                }
                else if ((Conversion.Val(txtSample.Text) <= 0d) | (Conversion.Val(txtSample.Text) > 60d))
                {
                    MessageBox.Show("Interval must be an integer > 0 and < 60.", "LandaTec", MessageBoxButtons.OK);
                }
                else
                {
                    // The interval is in minutes: any number above 0 and up to 60 passes,
                    // fractions included. At 60000 ms per minute, 5 becomes 300000 ms and 0.5
                    // becomes 30000 ms.
                    tmrSample.Interval = checked((int)Math.Round(60000d * Conversion.Val(txtSample.Text)));
                    tmrSample.Enabled = true;
                    // While timed sampling runs, Sample is disabled and Stop enabled;
                    // btnStop_Click swaps them back.
                    btnSample.Enabled = false;
                    btnStop.Enabled = true;
                }
            }
            else
            {
                dosample();
                // samplecount passes 20 only once row 20 is filled. Yes restarts at row 1 so later
                // samples overwrite from the top. Otherwise the count stays above 20, later
                // samples find no row, and the question comes back after each one.
                if (samplecount >= 21)
                {
                    DialogResult dialogResult = MessageBox.Show("The maximum amount of samples have been taken.  Do you wish to continue adding samples at the beginning?", "LandaTec v1.2", MessageBoxButtons.YesNo);
                    if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                    {
                        samplecount = 1;
                    }
                }
            }
        }

        /// <summary>
        /// Timed counterpart of the manual branch, asking the same wrap question, except that
        /// answering No also switches tmrSample off.
        /// </summary>
        private void tmrSample_Tick(object sender, System.EventArgs e)
        {
            dosample();
            if (samplecount >= 21)
            {
                DialogResult dialogResult = MessageBox.Show("The maximum amount of samples have been taken.  Do you wish to continue adding samples at the beginning (click Yes) or stop sampling (click No)?", "LandaTec v1.2", MessageBoxButtons.YesNo);
                if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                {
                    samplecount = 1;
                }
                else
                {
                    tmrSample.Enabled = false;
                    MessageBox.Show("Stopped sampling.", "LandaTec v1.2", MessageBoxButtons.OK);
                }
            }
        }

        private void btnStop_Click(object sender, System.EventArgs e)
        {
            tmrSample.Enabled = false;
            btnSample.Enabled = true;
            btnStop.Enabled = false;
            MessageBox.Show("Stopped sampling.", "LandaTec v1.2", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Asks the device for its temperature and returns it in °C or °F, as chosen by rdoDegC.
        /// tmrTemp is held off for the exchange and switched back on at the end, also after a
        /// failure. A failure shows a message and the method returns 0.
        /// </summary>
        private float readtemp()
        {
            tmrTemp.Enabled = false;
            float temp = 0f;
            try
            {
                fillbuffer(100, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
                var BufferRead = HidDevice.Read();
                // Reply byte 5 must equal 34 for the reading to be used; any other value is
                // reported as an error and 0 is returned.
                if (BufferRead.Data[5] != 34)
                {
                    MessageBox.Show("Error communicating with device(Read Temp)." + BufferRead.Data[1].ToString(), "LandaTec", MessageBoxButtons.OK);
                }
                else
                {
                    // Bytes 2 and 3 carry the magnitude in hundredths, high byte first: 8 and 52
                    // give 8*256+52 = 2100, which is 21.00. Byte 4 carries the sign, with 1
                    // meaning positive and any other value negative.
                    float tmptemp = (float)(checked(BufferRead.Data[2] * 256 + BufferRead.Data[3]) / 100.0d);
                    if (rdoDegC.Checked == true)
                    {
                        if (BufferRead.Data[4] == 1)
                        {
                            temp = tmptemp;
                        }
                        else
                        {
                            temp = tmptemp * -1;
                        }
                    }
                    else
                    {
                        if (BufferRead.Data[4] != 1)
                        {
                            tmptemp = tmptemp * -1;
                        }
                        // The sign is applied before the conversion, so -5.00 °C becomes -5*1.8+32
                        // = 23.0 °F, and 21.00 °C becomes 69.8 °F.
                        tmptemp = (float)(tmptemp * 1.8d + 32.0d);
                        if (tmptemp >= 0)
                        {
                            temp = tmptemp;
                        }
                        else
                        {
                            temp = tmptemp;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The ProjectData calls keep the Visual Basic Err state in step with the caught
                // exception.
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Error communicating with device(End Read Temp).", "LandaTec", MessageBoxButtons.OK);
                ProjectData.ClearProjectError();
            }
            tmrTemp.Enabled = true;
            return temp;
        }

        /// <summary>
        /// Takes one reading and stores it, with the position text from txtCurrent, in row
        /// samplecount, then advances samplecount. Above row 20 there are no boxes, so the values
        /// are dropped while the count still rises. The "##.00" format keeps two decimals, so 21.5
        /// is shown as "21.50".
        /// </summary>
        private void dosample()
        {
            var stmp = readtemp();
            WriteControlArray("txtPos", samplecount, txtCurrent.Text);
            WriteControlArray("txtTemp", samplecount, Strings.Format(stmp, "##.00"));
            samplecount = checked(samplecount + 1);
        }

        /// <summary>
        /// Blanks all 20 rows and sets samplecount to 1 so the next sample lands in row 1. Setting
        /// it inside the loop has no extra effect, because the value is the same on every pass.
        /// </summary>
        private void btn_Clear_Click(object sender, System.EventArgs e)
        {
            int idx = 1;
            do
            {
                WriteControlArray("txtPos", idx, "");
                WriteControlArray("txtTemp", idx, "");
                samplecount = 1;
                idx = checked(idx + 1);
            }
            while (idx <= 20);
        }

        /// <summary>
        /// Stores StepMode in the profile, "1" when full is checked and "0" otherwise, and appends
        /// a line to logfile when logging is on. No device command is sent. CheckedChanged fires on
        /// both state changes, so the else branch handles the switch away from full.
        /// </summary>
        private void rdoFull_CheckedChanged(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            if (rdoFull.Checked == true)
            {
                tmrTemp.Enabled = false;
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("MCH FULL" + "\r\n");
                    sw.Close();
                }
                p.WriteValue(s_csDriverID, "StepMode", "1", "");
                tmrTemp.Enabled = true;
            }
            else
            {
                tmrTemp.Enabled = false;
                if (Conversions.ToBoolean(loggingenabled) == true)
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("MCH HALF" + "\r\n");
                    sw.Close();
                }
                p.WriteValue(s_csDriverID, "StepMode", "0", "");
                tmrTemp.Enabled = true;
            }
        }

        /// <summary>
        /// Stores RevDirs and sends command 60 with 1 when chkSwap is checked or 0 when it is
        /// cleared, logging either change when logging is on.
        /// </summary>
        private void chkSwap_CheckedChanged(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            tmrTemp.Enabled = false;
            if (chkSwap.Checked == true)
            {
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("REVDIR1" + "\r\n");
                    sw.Close();
                }
                p.WriteValue(s_csDriverID, "RevDirs", "1", "");
                fillbuffer(60, 1, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
                tmrTemp.Enabled = true;
            }
            else
            {
                p.WriteValue(s_csDriverID, "RevDirs", "0", "");
                if (Conversions.ToBoolean(loggingenabled) == true)
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("REVDIR0" + "\r\n");
                    sw.Close();
                }
                fillbuffer(60, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
                tmrTemp.Enabled = true;
            }
        }

        /// <summary>
        /// Only a connected DELUXE unit is sent command 202. The form is reset to its disconnected
        /// state for every device type, and both polling timers stop. With &amp;, both conditions
        /// are always evaluated.
        /// </summary>
        private void disconnect()
        {
            if ((HidDevice.IsConnected == true) & (DELUXE == true))
            {
                fillbuffer(202, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            btnConnect.Text = "Connect";
            DisableFormControls();
            tmrTemp.Enabled = false;
            tmrCurrent.Enabled = false;
        }

        /// <summary>
        /// chkTrack and chkTrack1 mirror each other. Setting Checked in code raises CheckedChanged,
        /// not Click, so updating the other box does not run its handler again. Turning tracking on
        /// records currenttemp as lasttemp, stores IsTracking, sends the slope and then sends
        /// command 58 with 1. Turning it off stores 0 and sends 58 with 0.
        /// </summary>
        private void chkTrack_Click(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";

            tmrTemp.Enabled = false;
            if (chkTrack.Checked == true)
            {
                chkTrack1.Checked = true;
                lasttemp = currenttemp;
                p.WriteValue(s_csDriverID, "IsTracking", "1", "");
                // store_slope sends command 64 ahead of the tracking command. sendslope leaves
                // tmrTemp off, and the last line of this handler turns it back on.
                store_slope();
                fillbuffer(58, 1, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            else
            {
                chkTrack1.Checked = false;
                p.WriteValue(s_csDriverID, "IsTracking", "0", "");
                fillbuffer(58, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            tmrTemp.Enabled = true;
        }

        /// <summary>
        /// Same steps as chkTrack_Click, driven from the second box.
        /// </summary>
        private void chkTrack1_Click(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";

            tmrTemp.Enabled = false;
            if (chkTrack1.Checked == true)
            {
                chkTrack.Checked = true;
                lasttemp = currenttemp;
                p.WriteValue(s_csDriverID, "IsTracking", "1", "");
                store_slope();
                fillbuffer(58, 1, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            else
            {
                chkTrack.Checked = false;
                chkTrack1.Checked = false;
                p.WriteValue(s_csDriverID, "IsTracking", "0", "");
                fillbuffer(58, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            tmrTemp.Enabled = true;
        }
       
        /// <summary>
        /// Checks, saves and sends the slope each time txtSlope loses focus.
        /// </summary>
        private void txtSlope_LostFocus(object sender, System.EventArgs e)
        {
            store_slope();
            
        }

        /// <summary>
        /// Saves txtCurrent as LastPos when it is a number from 0 to 65535. This handler sends
        /// nothing to the device.
        /// </summary>
        private void btnSet_Click(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            if (Versioned.IsNumeric(txtCurrent.Text) == true)
            {
                if ((Conversions.ToInteger(txtCurrent.Text) < 0) | (Conversions.ToInteger(txtCurrent.Text) > 65535))
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535", "LandaTec v1.2", MessageBoxButtons.OK);
                }
                else
                {
                    p.WriteValue(s_csDriverID, "LastPos", txtCurrent.Text, "");
                }
            }
        }

        /// <summary>
        /// Sends command 64 with the slope magnitude and a direction byte: 1 for zero or positive,
        /// 0 for negative. DELUXE units take tenths, so 2.5 becomes 25, and a magnitude past 25.5
        /// goes out as 255, the most the byte holds. Other units take whole steps, where
        /// Math.Round rounds half to even, so 2.5 becomes 2.
        /// </summary>
        private void sendslope(float slope)
        {
            byte tmpslope;
            byte dir;
            if (DELUXE == true)
            {
                tmpslope = checked((byte)Math.Round(Math.Min(Math.Abs(slope) * 10, 255)));
            }
            else
            {
                tmpslope = checked((byte)Math.Round(Math.Abs(slope)));
            }
            if (slope < 0)
            {
                dir = 0;
            }
            else
            {
                dir = 1;
            }
            // tmrTemp is left off here; the tracking handlers turn it back on after their own
            // command.
            tmrTemp.Enabled = false;
            fillbuffer(64, tmpslope, dir, 0, 0, 0, 0, 0, 0, 0);
            HidDevice.Write(BufferOut);
            emptybuffer();
        }

        /// <summary>
        /// Checks that txtSlope holds a number from -100 to 100, then stores it as Slope and sends
        /// it. The range keeps the non-DELUXE byte in sendslope at 100 or less, so its checked cast
        /// cannot overflow. Text that is not a number, or is out of range, shows a message and is
        /// replaced by "0", with nothing stored or sent.
        /// </summary>
        private void store_slope()
        {
            float tmp;
            if (!Versioned.IsNumeric(txtSlope.Text))
            {
                MessageBox.Show("Please enter a numeric value between -100 and 100", "LandaTec v1.2", MessageBoxButtons.OK);
                txtSlope.Text = "0";
            }
            else
            {

                if (Conversion.Val(txtSlope.Text) < -100 || Conversions.ToDouble(txtSlope.Text) > 100)
                {
                    MessageBox.Show("Please enter a numeric value between -100 and 100", "LandaTec v1.2", MessageBoxButtons.OK);
                    txtSlope.Text = "0";
                    return;
                }

                Profile p = new Profile();
                p.DeviceTypeV = "Focuser";

                p.WriteValue(s_csDriverID, "Slope", txtSlope.Text, "");
                tmp = Conversions.ToSingle(txtSlope.Text);
                sendslope(tmp);
            }
        }

        /// <summary>
        /// Stores Ignore and sends command 56 with 1 when checked or 0 when cleared, with tmrTemp
        /// paused for the duration.
        /// </summary>
        private void chkIgnore_CheckedChanged(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";

            tmrTemp.Enabled = false;
            if (chkIgnore.Checked == true)
            {
                p.WriteValue(s_csDriverID, "Ignore", "1", "");
                fillbuffer(56, 1, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            else
            {
                p.WriteValue(s_csDriverID, "Ignore", "0", "");
                fillbuffer(56, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            tmrTemp.Enabled = true;
        }

        /// <summary>
        /// Only the profile's Disable value changes; no device command goes out.
        /// </summary>
        private void chkDisable_CheckedChanged(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            if (chkDisable.Checked == true)
            {
                p.WriteValue(s_csDriverID, "Disable", "1", "");
                
            }
            else
            {
                p.WriteValue(s_csDriverID, "Disable", "0", "");
            }
        }

        /// <summary>
        /// Copies LastPos from the profile into txtCurrent on each tick. When ASCOMLinked reads
        /// true, form controls are disabled and tmrTemp is stopped; otherwise both are restored.
        /// </summary>
        private void tmrCurrent_Tick(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";

            txtCurrent.Text = p.GetValue(s_csDriverID, "LastPos", "");
            ASCOMLinked = Conversions.ToBoolean(p.GetValue(s_csDriverID, "ASCOMLinked", ""));
            if (ASCOMLinked == true)
            {
                DisableFormControls();
                tmrTemp.Enabled = false;
            }
            else
            {
                EnableFormControls();
                tmrTemp.Enabled = true;
            }
        }

        /// <summary>
        /// Pausing tmrCurrent while txtCurrent has focus keeps its tick from overwriting the text
        /// being typed.
        /// </summary>
        private void txtCurrent_Enter(object sender, System.EventArgs e)
        {
            tmrCurrent.Enabled = false;
        }

        /// <summary>
        /// Saves the text as LastPos when it is a number from 0 to 65535, then resumes polling.
        /// Text that is not a number is not saved, and the next tick replaces it with the stored
        /// LastPos.
        /// </summary>
        private void txtCurrent_Leave(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            if (Versioned.IsNumeric(txtCurrent.Text) == true)
            {
                if ((Conversions.ToInteger(txtCurrent.Text) < 0) | (Conversions.ToInteger(txtCurrent.Text) > 65535))
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535", "LandaTec v1.2", MessageBoxButtons.OK);
                }
                else
                {
                    p.WriteValue(s_csDriverID, "LastPos", txtCurrent.Text, "");
                }
            }
            tmrCurrent.Enabled = true;
        }

        /// <summary>
        /// The checked state gives a compact layout: it hides the position and preset controls,
        /// pb_nv and pb_dv, moves Connect and Exit up, and shrinks the form from 507x568 to
        /// 507x304. Unchecking restores the full layout.
        /// </summary>
        private void NetbookModeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (NetbookModeToolStripMenuItem.Checked == true)
            {
                pb_nv.Visible = false;
                pb_dv.Visible = false;
                lblAbs.Visible = false;
                lblPre.Visible = false;
                lblCurr1.Visible = false;
                lblCurr2.Visible = false;
                txtCurrent.Visible = false;
                txtP1.Visible = false;
                txtP2.Visible = false;
                btnExp.Visible = false;
                btnConnect.Location = new Point(276, 203);
                btnExit.Location = new Point(371, 206);
                GroupBox3.Size = new Size(376, 229);
                Size = new Size(507, 304);
            }
            else
            {
                pb_nv.Visible = true;
                pb_dv.Visible = true;
                lblAbs.Visible = true;
                lblPre.Visible = true;
                lblCurr1.Visible = true;
                lblCurr2.Visible = true;
                txtCurrent.Visible = true;
                txtP1.Visible = true;
                txtP2.Visible = true;
                btnExp.Visible = true;
                btnConnect.Location = new Point(388, 449);
                btnExit.Location = new Point(388, 495);
                GroupBox3.Size = new Size(376, 369);
                Size = new Size(507, 568);
            }

        }

        /// <summary>
        /// Stores StepSize when txtSize is a number from 1 to 100; nothing is sent to the device.
        /// </summary>
        private void txtSize_Leave(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            if (Versioned.IsNumeric(txtSize.Text))
            {
                if ((Conversions.ToInteger(txtSize.Text) < 1) | (Conversions.ToInteger(txtSize.Text) > 100))
                {
                    MessageBox.Show("Please enter a numeric value between 1 and 100", "LandaTec v1.2", MessageBoxButtons.OK);
                }
                else
                {
                    p.WriteValue(s_csDriverID, "StepSize", txtSize.Text, "");
                }
            }
        }

        /// <summary>
        /// Checks the four presets one at a time. Each one from 1 to 65535 is saved to the profile
        /// even when another fails. An out-of-range value shows a message and sets err, and text
        /// that is not a number sets err without a message.
        /// </summary>
        private void save_presets()
        {
            int err = 0;
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            if (Versioned.IsNumeric(txtP1.Text))
            {
                if ((Conversions.ToInteger(txtP1.Text) < 1) | (Conversions.ToInteger(txtP1.Text) > 65535))
                {
                    MessageBox.Show("Please enter a numeric value between 1 and 65535 (Preset 1)", "LandaTec v1.2", MessageBoxButtons.OK);
                    err = 1;
                }
                else
                {
                    p.WriteValue(s_csDriverID, "Preset1", txtP1.Text, "");
                }
            }
            else
            {
                err = 1;
            }
            if (Versioned.IsNumeric(txtP2.Text))
            {
                if ((Conversions.ToInteger(txtP2.Text) < 1) | (Conversions.ToInteger(txtP2.Text) > 65535))
                {
                    MessageBox.Show("Please enter a numeric value between 1 and 65535  (Preset 2)", "LandaTec v1.2", MessageBoxButtons.OK);
                    err = 1;
                }
                else
                {
                    p.WriteValue(s_csDriverID, "Preset2", txtP2.Text, "");
                }
            }
            else
            {
                err = 1;
            }
            
            if (Versioned.IsNumeric(txtP3.Text))
            {
                if ((Conversions.ToInteger(txtP3.Text) < 1) | (Conversions.ToInteger(txtP3.Text) > 65535))
                {
                    MessageBox.Show("Please enter a numeric value between 1 and 65535  (Preset 3)", "LandaTec v1.2", MessageBoxButtons.OK);
                    err = 1;
                }
                else
                {
                    p.WriteValue(s_csDriverID, "Preset3", txtP3.Text, "");
                }
            }
            else
            {
                err = 1;
            }

            if (Versioned.IsNumeric(txtP4.Text))
            {
                if ((Conversions.ToInteger(txtP4.Text) < 1) | (Conversions.ToInteger(txtP4.Text) > 65535))
                {
                    MessageBox.Show("Please enter a numeric value between 1 and 65535  (Preset 4)", "LandaTec v1.2", MessageBoxButtons.OK);
                    err = 1;
                }
                else
                {
                    p.WriteValue(s_csDriverID, "Preset4", txtP4.Text, "");
                }
            }
            else
            {
                err = 1;
            }

            // The device gets command 50 with all four presets only on a DELUXE unit, and only
            // when no preset failed.
            if ((DELUXE == true) & (err == 0))
            {
                int Preset1 = Conversions.ToInteger(txtP1.Text);
                int Preset2 = Conversions.ToInteger(txtP2.Text);
                int Preset3 = Conversions.ToInteger(txtP3.Text);
                int Preset4 = Conversions.ToInteger(txtP4.Text);
                // Each preset splits into a high and a low byte: 1000/256 floors to 3, and
                // 1000-768 leaves 232. 65535 gives 255 and 255, so the checked byte casts hold
                // across the accepted range.
                int preset1_msb = checked((int)Math.Round(Conversion.Int(Preset1 / 256d)));
                int preset1_lsb = checked(Preset1 - (preset1_msb * 256));
                int preset2_msb = checked((int)Math.Round(Conversion.Int(Preset2 / 256d)));
                int preset2_lsb = checked(Preset2 - (preset2_msb * 256));
                int preset3_msb = checked((int)Math.Round(Conversion.Int(Preset3 / 256d)));
                int preset3_lsb = checked(Preset3 - (preset3_msb * 256));
                int preset4_msb = checked((int)Math.Round(Conversion.Int(Preset4 / 256d)));
                int preset4_lsb = checked(Preset4 - (preset4_msb * 256));
                checked
                {
                    fillbuffer(50, (byte)preset1_msb, (byte)preset1_lsb, (byte)preset2_msb, (byte)preset2_lsb, (byte)preset3_msb, (byte)preset3_lsb, (byte)preset4_msb, (byte)preset4_lsb, 0);
                }
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
        }

        /// <summary>
        /// Leaving any preset box runs save_presets, which rechecks all four, so a bad value in
        /// another box can show its message as well.
        /// </summary>
        private void txtP1_Leave(object sender, System.EventArgs e)
        {
            save_presets();
            
        }

        private void txtP2_Leave(object sender, System.EventArgs e)
        {
            save_presets();

        }

        private void txtP3_Leave(object sender, System.EventArgs e)
        {
            save_presets();
        }

        private void txtP4_Leave(object sender, System.EventArgs e)
        {
            save_presets();
        }
    
        /// <summary>
        /// Only on a DELUXE unit, sends command 66 with newpos as a high and a low byte, so 1000
        /// becomes 3 and 232. newpos is an object, so the division and subtraction go through the
        /// Visual Basic runtime operators. It must lie in 0-65535, or ToByte throws
        /// OverflowException.
        /// </summary>
        private void send_lastpos(object newpos)
        {
            if (DELUXE == true)
            {
                
                byte pos_msb = Conversions.ToByte(Conversion.Int(Operators.DivideObject(newpos, 256)));
                byte pos_lsb = Conversions.ToByte(Operators.SubtractObject(newpos, checked(pos_msb * 256)));
                fillbuffer(66, pos_msb, pos_lsb, 0, 0, 0, 0, 0, 0, 0);
                HidDevice.Write(BufferOut);
            }
        }

        /// <summary>
        /// Writes ASCOMLinked as "0" in the profile, so the next tmrCurrent tick re-enables the
        /// form controls and tmrTemp.
        /// </summary>
        private void Button2_Click(object sender, System.EventArgs e)
        {
            Profile p = new Profile();
            p.DeviceTypeV = "Focuser";
            p.WriteValue(s_csDriverID, "ASCOMLinked", "0", "");
        }
        
        
               
        
    }
}

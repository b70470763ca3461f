using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.IO;
using HIDLibrary;
using System.Runtime.CompilerServices;
namespace LandaTec
{
    public partial class main_frm : System.Windows.Forms.Form
    {

        #region Event Handlers

        private void Focus_Out_MouseUp(object sender, MouseEventArgs e)
        {

            if (rdoCont.Checked == true)
            {
                tmrTemp.Enabled = false;
                fillbuffer(79, 00, 00, 00, 00, 00, 00, 00, 00, 00);

                HidDevice.Write(BufferOut);
                emptybuffer();
                tmrTemp.Enabled = true;
                tmrCurrent.Enabled = true;
            }
        }

        private void Focus_In_MouseUp(object sender, MouseEventArgs e)
        {

            if (rdoCont.Checked == true)
            {
                tmrTemp.Enabled = false;
                fillbuffer(81, 00, 00, 00, 00, 00, 00, 00, 00, 00);
                HidDevice.Write(BufferOut);
                emptybuffer();
                tmrTemp.Enabled = true;
                tmrCurrent.Enabled = true;
            }
        }

        private void NightVisionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (NightVisionToolStripMenuItem.Checked == false)
            {
                if ((NetbookModeToolStripMenuItem.Checked == false))
                    pb_dv.Visible = true;
                pb_nv.Visible = false;

                Focus_In.BackColor = Color.Transparent;
                Focus_Out.BackColor = Color.Transparent;
                btnConnect.BackColor = Color.Transparent;
                btnGoto.BackColor = Color.Transparent;
                btnP1.BackColor = Color.Transparent;
                btnP2.BackColor = Color.Transparent;
                btnP3.BackColor = Color.Transparent;
                btnP4.BackColor = Color.Transparent;
                btnExit.BackColor = Color.Transparent;
                btnSet.BackColor = Color.Transparent;
                btnCalc.BackColor = Color.Transparent;
                btnStop.BackColor = Color.Transparent;
                btnSample.BackColor = Color.Transparent;
                btn_Clear.BackColor = Color.Transparent;


                Focus_In.ForeColor = Color.Black;
                Focus_Out.ForeColor = Color.Black;
                btnConnect.ForeColor = Color.Black;
                btnGoto.ForeColor = Color.Black;
                btnP1.ForeColor = Color.Black;
                btnP2.ForeColor = Color.Black;
                btnP3.ForeColor = Color.Black;
                btnP4.ForeColor = Color.Black;
                btnExit.ForeColor = Color.Black;
                btnSet.ForeColor = Color.Black;
                btnCalc.ForeColor = Color.Black;
                btnStop.ForeColor = Color.Black;
                btnSample.ForeColor = Color.Black;
                btn_Clear.ForeColor = Color.Black;


                MenuStrip1.ForeColor = Color.White;
            }
            else
            {
                pb_dv.Visible = false;
                if ((NetbookModeToolStripMenuItem.Checked == false))
                    pb_nv.Visible = true;

                Focus_In.BackColor = Color.DarkRed;
                Focus_Out.BackColor = Color.DarkRed;
                btnConnect.BackColor = Color.DarkRed;
                btnGoto.BackColor = Color.DarkRed;
                btnP1.BackColor = Color.DarkRed;
                btnP2.BackColor = Color.DarkRed;
                btnP3.BackColor = Color.DarkRed;
                btnP4.BackColor = Color.DarkRed;
                btnExit.BackColor = Color.DarkRed;
                btnSet.BackColor = Color.DarkRed;
                btnCalc.BackColor = Color.DarkRed;
                btnStop.BackColor = Color.DarkRed;
                btnSample.BackColor = Color.DarkRed;
                btn_Clear.BackColor = Color.DarkRed;




                MenuStrip1.ForeColor = Color.DarkRed;

            }
        }


        // Enable control for user
        private void EnableFormControls()
        {

            tmrTemp.Enabled = true;
            Focus_In.Enabled = true;
            Focus_Out.Enabled = true;
            rdoCont.Enabled = true;
            rdoStep.Enabled = true;
            btnGoto.Enabled = true;
            chkSwap.Enabled = true;
            TrackBar1.Enabled = true;
            btnP1.Enabled = true;
            btnP2.Enabled = true;
            btnP3.Enabled = true;
            btnP4.Enabled = true;
            txtCurrent.Enabled = true;
            txtFSpeed.Enabled = true;
            txtNewPos.Enabled = true;
            txtP1.Enabled = true;
            txtP2.Enabled = true;
            txtP3.Enabled = true;
            txtP4.Enabled = true;
            txtSteps.Enabled = true;
            btnSet.Enabled = true;
            rdoFull.Enabled = true;
            rdoHalf.Enabled = true;
            txtPos01.Enabled = true;
            txtPos02.Enabled = true;
            txtPos03.Enabled = true;
            txtPos04.Enabled = true;
            txtPos05.Enabled = true;
            txtPos06.Enabled = true;
            txtPos07.Enabled = true;
            txtPos08.Enabled = true;
            txtPos09.Enabled = true;
            txtPos10.Enabled = true;
            txtPos11.Enabled = true;
            txtPos12.Enabled = true;
            txtPos13.Enabled = true;
            txtPos14.Enabled = true;
            txtPos15.Enabled = true;
            txtPos16.Enabled = true;
            txtPos17.Enabled = true;
            txtPos18.Enabled = true;
            txtPos19.Enabled = true;
            txtPos20.Enabled = true;
            txtTemp01.Enabled = true;
            txtTemp02.Enabled = true;
            txtTemp03.Enabled = true;
            txtTemp04.Enabled = true;
            txtTemp05.Enabled = true;
            txtTemp06.Enabled = true;
            txtTemp07.Enabled = true;
            txtTemp08.Enabled = true;
            txtTemp09.Enabled = true;
            txtTemp10.Enabled = true;
            txtTemp11.Enabled = true;
            txtTemp12.Enabled = true;
            txtTemp13.Enabled = true;
            txtTemp14.Enabled = true;
            txtTemp15.Enabled = true;
            txtTemp16.Enabled = true;
            txtTemp17.Enabled = true;
            txtTemp18.Enabled = true;
            txtTemp19.Enabled = true;
            txtTemp20.Enabled = true;
            btn_Clear.Enabled = true;
            btnSample.Enabled = true;
            chkSample.Enabled = true;
            txtSample.Enabled = true;
            btnStop.Enabled = true;
            txtSlope.Enabled = true;
            btnCalc.Enabled = true;
            chkTrack.Enabled = true;
            rdoDegC.Enabled = true;
            rdoDegF.Enabled = true;
            chkTrack1.Enabled = true;
            chkDisable.Enabled = true;
            chkIgnore.Enabled = true;
            txtSize.Enabled = true;
        }

        // Disable control for user
        private void DisableFormControls()
        {

            tmrTemp.Enabled = false;
            Focus_In.Enabled = false;
            Focus_Out.Enabled = false;
            rdoCont.Enabled = false;
            rdoStep.Enabled = false;
            btnGoto.Enabled = false;
            chkSwap.Enabled = false;
            TrackBar1.Enabled = false;
            btnP1.Enabled = false;
            btnP2.Enabled = false;
            btnP3.Enabled = false;
            btnP4.Enabled = false;
            txtCurrent.Enabled = false;
            txtFSpeed.Enabled = false;
            txtNewPos.Enabled = false;
            txtP1.Enabled = false;
            txtP2.Enabled = false;
            txtP3.Enabled = false;
            txtP4.Enabled = false;
            txtSteps.Enabled = false;
            btnSet.Enabled = false;
            rdoHalf.Enabled = false;
            rdoFull.Enabled = false;
            txtPos01.Enabled = false;
            txtPos02.Enabled = false;
            txtPos03.Enabled = false;
            txtPos04.Enabled = false;
            txtPos05.Enabled = false;
            txtPos06.Enabled = false;
            txtPos07.Enabled = false;
            txtPos08.Enabled = false;
            txtPos09.Enabled = false;
            txtPos10.Enabled = false;
            txtPos11.Enabled = false;
            txtPos12.Enabled = false;
            txtPos13.Enabled = false;
            txtPos14.Enabled = false;
            txtPos15.Enabled = false;
            txtPos16.Enabled = false;
            txtPos17.Enabled = false;
            txtPos18.Enabled = false;
            txtPos19.Enabled = false;
            txtPos20.Enabled = false;
            txtTemp01.Enabled = false;
            txtTemp02.Enabled = false;
            txtTemp03.Enabled = false;
            txtTemp04.Enabled = false;
            txtTemp05.Enabled = false;
            txtTemp06.Enabled = false;
            txtTemp07.Enabled = false;
            txtTemp08.Enabled = false;
            txtTemp09.Enabled = false;
            txtTemp10.Enabled = false;
            txtTemp11.Enabled = false;
            txtTemp12.Enabled = false;
            txtTemp13.Enabled = false;
            txtTemp14.Enabled = false;
            txtTemp15.Enabled = false;
            txtTemp16.Enabled = false;
            txtTemp17.Enabled = false;
            txtTemp18.Enabled = false;
            txtTemp19.Enabled = false;
            txtTemp20.Enabled = false;
            btn_Clear.Enabled = false;
            btnSample.Enabled = false;
            chkSample.Enabled = false;
            txtSample.Enabled = false;
            btnStop.Enabled = false;
            txtSlope.Enabled = false;
            btnCalc.Enabled = false;
            chkTrack.Enabled = false;
            rdoDegC.Enabled = false;
            rdoDegF.Enabled = false;
            chkTrack1.Enabled = false;
            chkDisable.Enabled = false;
            chkIgnore.Enabled = false;
            txtSize.Enabled = false;

            lblTemp.Text = "";

        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Focuser Controls

        private void btnGoto_Click(object sender, EventArgs e)
        {
            if (Information.IsNumeric(txtNewPos.Text))
            {
                int newpos = Conversions.ToInteger(txtNewPos.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535", "LandaTec v1.2", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Conversions.ToInteger(txtCurrent.Text);
                moveto(oldpos, newpos);
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("MT4 " + Conversions.ToString(oldpos) + " " + Conversions.ToString(newpos) + "\r\n");
                    sw.Close();
                }

            }
            else
            {
                MessageBox.Show("Please enter a numeric value between 0 and 65535)", "LandaTec v1.2", MessageBoxButtons.OK);
                return;
            }
        }

        // This subroutine actually moves the focuser
        private void moveto(int oldpos, int newpos)
        {
            int steps;
            int dir = 0;
            int transpos;
            ASCOM.Helper.Profile driverProfile = new ASCOM.Helper.Profile();
            driverProfile.DeviceTypeV = "Focuser";
            int fspd = checked((int)Math.Round(Conversion.Val(driverProfile.GetValue(s_csDriverID, "FSpeed"))));
            int MSB, LSB;
            int mode = checked((int)Math.Round(Conversion.Val(driverProfile.GetValue(s_csDriverID, "StepMode"))));

            if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter sw = new StreamWriter(logfile, true);
                sw.WriteLine("MGM " + Conversions.ToString(mode) + "\r\n");
                sw.Close();
            }

            int revdirs;

            revdirs = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "RevDirs"));
            tmrTemp.Enabled = false;

            transpos = checked(-1 * (oldpos - newpos));
            steps = Math.Abs(transpos);

            MSB = steps / 256;
            LSB = Math.Abs(checked(steps - (256 * MSB)));
            if (steps < 256)
            {
                MSB = 0;
                LSB = steps;
            }

            if (steps == 0)
            {
                tmrTemp.Enabled = true;
                return;
            }

            if (transpos < 0)
            {
                if (chkSwap.Checked == true)
                    dir = 102;
                else
                    dir = 104;
            }

            if (transpos > 0)
            {
                if (chkSwap.Checked == true)
                    dir = 104;
                else
                    dir = 102;
            }

            checked
            {
                fillbuffer((byte)dir, (byte)MSB, (byte)LSB, (byte)fspd, (byte)revdirs, (byte)mode, 00, 00, 00, 00);
            }

            if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter sw = new StreamWriter(logfile, true);
                sw.WriteLine("MTC4 " + Conversions.ToString(dir) + " " + Conversions.ToString(MSB) + " " + Conversions.ToString(LSB) + " " + Conversions.ToString(fspd) + " " + Conversions.ToString(revdirs) + " " + Conversions.ToString(mode) + "\r\n");
                sw.Close();
            }


            HidDevice.Write(BufferOut);
            // The Write() method above retrieves
            // this data from the buffer and then uses the API to write
            // the raw data to the device.
            // After writing the data to the device, empty the buffer
            // so that it is ready for the next use.
            emptybuffer();
            // Read the reply from the device; it is not used here.
            HidDevice.Read();
            driverProfile.WriteValue(s_csDriverID, "LastPos", Conversions.ToString(newpos));
            send_lastpos(newpos);
            tmrTemp.Enabled = true;
            txtCurrent.Text = Conversions.ToString(newpos);

        }
        #endregion

        #region Preset Controls

        private void btnP1_Click(object sender, EventArgs e)
        {
            if (Information.IsNumeric(txtP1.Text))
            {
                int newpos = Conversions.ToInteger(txtP1.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 1", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Conversions.ToInteger(txtCurrent.Text);
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("P1C " + Conversions.ToString(oldpos) + " " + Conversions.ToString(newpos) + "\r\n");
                    sw.Close();
                }
                moveto(oldpos, newpos);

            }
            else
            {
                MessageBox.Show("Please enter a numeric value between 0 and 65535) for preset 1", "LandaTec", MessageBoxButtons.OK);
                return;
            }
        }

        private void btnP2_Click(object sender, EventArgs e)
        {
            if (Information.IsNumeric(txtP2.Text))
            {
                int newpos = Conversions.ToInteger(txtP2.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 2", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Conversions.ToInteger(txtCurrent.Text);
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("P2C " + Conversions.ToString(oldpos) + " " + Conversions.ToString(newpos) + "\r\n");
                    sw.Close();
                }
                moveto(oldpos, newpos);

            }
            else
            {
                MessageBox.Show("Please enter a numeric value between 0 and 65535) for preset 2", "LandaTec", MessageBoxButtons.OK);
                return;
            }
        }

        private void btnP3_Click(object sender, EventArgs e)
        {
            if (Information.IsNumeric(txtP3.Text))
            {
                int newpos = Conversions.ToInteger(txtP3.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 3", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Conversions.ToInteger(txtCurrent.Text);
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("P3C " + Conversions.ToString(oldpos) + " " + Conversions.ToString(newpos) + "\r\n");
                    sw.Close();
                }
                moveto(oldpos, newpos);

            }
            else
            {
                MessageBox.Show("Please enter a numeric value between 0 and 65535) for preset 3", "LandaTec", MessageBoxButtons.OK);
                return;
            }
        }

        private void btnP4_Click(object sender, EventArgs e)
        {
            if (Information.IsNumeric(txtP4.Text))
            {
                int newpos = Conversions.ToInteger(txtP4.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 4", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Conversions.ToInteger(txtCurrent.Text);
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter sw = new StreamWriter(logfile, true);
                    sw.WriteLine("P4C " + Conversions.ToString(oldpos) + " " + Conversions.ToString(newpos) + "\r\n");
                    sw.Close();
                }
                moveto(oldpos, newpos);

            }
            else
            {
                MessageBox.Show("Please enter a numeric value between 0 and 65535) for preset 4", "LandaTec", MessageBoxButtons.OK);
                return;
            }
        }

        #endregion

        private void AboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            LandaTec.My.MyProject.Forms.frmAbout.ShowDialog();
        }

        private void TrackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            ASCOM.Helper.Profile driverProfile = new ASCOM.Helper.Profile();
            tmrTemp.Enabled = false;
            txtFSpeed.Text = Conversions.ToString(TrackBar1.Value);
            driverProfile.DeviceTypeV = "Focuser";
            driverProfile.WriteValue(s_csDriverID, "FSpeed", txtFSpeed.Text);
            fillbuffer(74, checked((byte)TrackBar1.Value), 00, 00, 00, 00, 00, 00, 00, 00);
            if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter sw = new StreamWriter(logfile, true);
                sw.WriteLine("SS74 " + Conversions.ToString(TrackBar1.Value) + "\r\n");
                sw.Close();
            }
            HidDevice.Write(BufferOut);
            emptybuffer();
            tmrTemp.Enabled = true;
        }

        private void tmrTemp_Tick(object sender, EventArgs e)
        {
            HidDeviceData RxBuffer;
            ASCOM.Helper.Profile driverProfile = new ASCOM.Helper.Profile();
            driverProfile.DeviceTypeV = "Focuser";
            driverProfile.WriteValue(s_csDriverID, "IsTemp", "1");
            if (chkDisable.Checked)
            {
                lblTemp.Text = "";
                driverProfile.WriteValue(s_csDriverID, "IsTemp", "0");
                return;
            }

            float temp = 0F;
            // NOTE: We don't pass any of these exceptions forwards - this is good!
            try
            {
                string sign = "";
                fillbuffer(100, 00, 00, 00, 00, 00, 00, 00, 00, 00);
                HidDevice.Write(BufferOut);
                emptybuffer();
                RxBuffer = HidDevice.Read();
                if (RxBuffer.Data[5] == 34)
                {
                    temp = Convert.ToSingle((RxBuffer.Data[2] * 256 + RxBuffer.Data[3]) / 100.0);
                    if (rdoDegC.Checked)
                    {
                        if (RxBuffer.Data[4] == 1)
                            sign = "+";
                        else
                            temp *= -1;
                        lasttemp1 = temp;
                        sign += Strings.Format(temp, "00.0") + "° C";
                    }
                    else
                    {
                        if (RxBuffer.Data[4] != 1)
                            temp *= -1;
                        temp = Convert.ToSingle(temp * 1.8 + 32);
                        if (temp >= 0)
                            sign = "+";
                        sign += Strings.Format(temp, "00.0") + "° F";
                    }

                    lblTemp.Text = sign;
                }

                currenttemp = temp;

                System.Threading.Thread.Sleep(500);
                driverProfile.WriteValue(s_csDriverID, "IsTemp", "0");
            }
            catch (Exception)
            {
                driverProfile.WriteValue(s_csDriverID, "IsTemp", "0");
                disconnect();

            }
        }
        #region for testing
        private void btnExp_Click(object sender, EventArgs e)
        {
            if (isexpanded == false)
            {
                Width = 1150;
                isexpanded = true;
            }
            else
            {
                Width = 500;
                isexpanded = false;
            }
        }
        private void btntest_Click(object sender, EventArgs e)
        {
            var i = 1;
            do
                i = checked(i + 1);
            while (i <= 4);

        }


        #endregion

        private void rdoDegC_CheckedChanged(object sender, EventArgs e)
        {
            var driverProfile = new ASCOM.Helper.Profile
            {
                DeviceTypeV = "Focuser"
            };
            if (rdoDegC.Checked == true)
            {
                driverProfile.WriteValue(s_csDriverID, "CorF", "C");
                if (DELUXE)
                {
                    fillbuffer(54, 00, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
            else
            {
                driverProfile.WriteValue(s_csDriverID, "CorF", "F");
                if (DELUXE)
                {
                    fillbuffer(54, 01, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
        }

        private void rdoDegF_CheckedChanged(object sender, EventArgs e)
        {
            var driverProfile = new ASCOM.Helper.Profile
            {
                DeviceTypeV = "Focuser"
            };
            if (rdoDegF.Checked == true)
            {
                driverProfile.WriteValue(s_csDriverID, "CorF", "F");
                if (DELUXE)
                {
                    fillbuffer(54, 01, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
            else
            {
                driverProfile.WriteValue(s_csDriverID, "CorF", "C");
                if (DELUXE)
                {
                    fillbuffer(54, 00, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
        }


        // Calc the slope
        private float leastsquares(float[] xvals, float[] yvals)
        {
            int n = -1;
            int i;
            float topline = 0F;
            float bottomline = 0F;
            float xbar = 0F;
            float ybar = 0F;
            float[] x_minus_mnxarray = new float[] { 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F };
            float[] y_minus_mnyarray = new float[] { 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F };
            float[] multarray = new float[] { 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F };

            n = 0;
            int loopTo = Information.UBound(xvals, 1);
            for (i = 0; i <= loopTo; i++)
            {
                if (yvals[i] == 0F)
                    break;
                n += 1;
                xbar += xvals[i];
            }
            // get averages
            if (n == 0)
                // array is empty
                return 0;

            xbar /= n;
            int loopTo1 = Information.UBound(yvals, 1);
            for (i = 0; i <= loopTo1; i++)
            {
                if (yvals[i] == 0F)
                    break;
                ybar += yvals[i];
            }
            ybar /= n;
            int loopTo2 = n - 1;
            for (i = 0; i <= loopTo2; i++)
            {
                if (yvals[i] == 0F)
                    break;
                x_minus_mnxarray[i] = xvals[i] - xbar;
                y_minus_mnyarray[i] = yvals[i] - ybar;
                multarray[i] = x_minus_mnxarray[i] * y_minus_mnyarray[i];
                topline += multarray[i];
                bottomline += x_minus_mnxarray[i] * x_minus_mnxarray[i];
            }
            if (bottomline == 0F)
                // all temperatures alike
                return 0;
            return topline / bottomline;
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            int i;
            ASCOM.Helper.Profile driverProfile;
            float slope;
            string strPos;
            string strTemp;
            float[] temps = new float[20];
            float[] positions = new float[20];
            driverProfile = new ASCOM.Helper.Profile();
            driverProfile.DeviceTypeV = "Focuser";

            SaveTempValues();
            i = 1;
            do
            {
                strPos = ReadControlArray("txtPos", i);
                strTemp = ReadControlArray("txtTemp", i);
                if (string.IsNullOrEmpty(strPos))
                    // no more entries
                    break;
                if (Information.IsNumeric(strPos))
                {
                    if (Conversions.ToInteger(strPos) > 0 & Conversions.ToInteger(strPos) < 65535)
                    {
                        positions[i - 1] = Conversions.ToSingle(strPos);
                    }
                    else
                    {
                        MessageBox.Show("All position values must be numeric >0 and <65535.", "LandaTec", MessageBoxButtons.OK);
                        return;
                    }
                }

                if (Information.IsNumeric(strTemp))
                {
                    if (Conversions.ToSingle(strTemp) > -50 & Conversions.ToSingle(strTemp) < 150)
                    {
                        // Got a decent value so want to keep it
                        temps[i - 1] = Conversions.ToSingle(strTemp);
                    }
                    else
                    {
                        MessageBox.Show("All temperature values must be numeric > -50 and < 150.", "LandaTec", MessageBoxButtons.OK);
                        return;
                    }
                }

                i += 1;
            }
            while (i <= 20);
            slope = leastsquares(temps, positions);
            txtSlope.Text = Strings.Format(slope, "0.0000");
            if (Information.IsNumeric(txtSlope.Text))
            {
                driverProfile.WriteValue(s_csDriverID, "Slope", txtSlope.Text);
            }
            store_slope();
        }

        #region Fields

        // The deluxe unit; a field rather than a constant, so the standard unit's branches can run too.
        internal bool DELUXE = true;
        internal bool debug = false;
        internal bool loggingenabled = false;
        internal string logfile = AppDomain.CurrentDomain.BaseDirectory + "LandaTec.log";
        internal string s_csDriverID = "ASCOM.LandaTec.Focuser";
        internal string s_csDriverDescription = "LandaTec Focuser";
        // One HID report: byte 0 is the report id.
        internal byte[] BufferOut = new byte[65];
        internal HidDevice HidDevice;
        internal HidDevice[] HidDeviceList;
        // The next row of the calibration table; rows are 1-based.
        internal int samplecount = 1;
        internal float lasttemp;
        internal float lasttemp1;
        internal float currenttemp;
        internal bool isexpanded;
        internal bool ASCOMLinked;

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;

        public main_frm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NightVisionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NetbookModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.pb_dv = new System.Windows.Forms.PictureBox();
            this.pb_nv = new System.Windows.Forms.PictureBox();
            this.lblTemp = new System.Windows.Forms.Label();
            this.lblDeluxe = new System.Windows.Forms.Label();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.lblFirm1 = new System.Windows.Forms.Label();
            this.lblFirm2 = new System.Windows.Forms.Label();
            this.lblFirm3 = new System.Windows.Forms.Label();
            this.Button2 = new System.Windows.Forms.Button();
            this.btnExp = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.chkTrack = new System.Windows.Forms.CheckBox();
            this.lblSlope = new System.Windows.Forms.Label();
            this.txtSlope = new System.Windows.Forms.TextBox();
            this.lblSize = new System.Windows.Forms.Label();
            this.txtSize = new System.Windows.Forms.TextBox();
            this.Focus_In = new System.Windows.Forms.Button();
            this.Focus_Out = new System.Windows.Forms.Button();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.rdoCont = new System.Windows.Forms.RadioButton();
            this.rdoStep = new System.Windows.Forms.RadioButton();
            this.lblSteps = new System.Windows.Forms.Label();
            this.txtSteps = new System.Windows.Forms.TextBox();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.txtFSpeed = new System.Windows.Forms.TextBox();
            this.TrackBar1 = new System.Windows.Forms.TrackBar();
            this.lblNewPos = new System.Windows.Forms.Label();
            this.txtNewPos = new System.Windows.Forms.TextBox();
            this.btnGoto = new System.Windows.Forms.Button();
            this.lblPre = new System.Windows.Forms.Label();
            this.btnP1 = new System.Windows.Forms.Button();
            this.btnP2 = new System.Windows.Forms.Button();
            this.btnP3 = new System.Windows.Forms.Button();
            this.btnP4 = new System.Windows.Forms.Button();
            this.txtP1 = new System.Windows.Forms.TextBox();
            this.txtP2 = new System.Windows.Forms.TextBox();
            this.txtP3 = new System.Windows.Forms.TextBox();
            this.txtP4 = new System.Windows.Forms.TextBox();
            this.lblAbs = new System.Windows.Forms.Label();
            this.lblCurr1 = new System.Windows.Forms.Label();
            this.txtCurrent = new System.Windows.Forms.TextBox();
            this.lblCurr2 = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.rdoFull = new System.Windows.Forms.RadioButton();
            this.rdoHalf = new System.Windows.Forms.RadioButton();
            this.chkSwap = new System.Windows.Forms.CheckBox();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.rdoDegC = new System.Windows.Forms.RadioButton();
            this.rdoDegF = new System.Windows.Forms.RadioButton();
            this.chkIgnore = new System.Windows.Forms.CheckBox();
            this.chkDisable = new System.Windows.Forms.CheckBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.lblPosHead = new System.Windows.Forms.Label();
            this.lblTempHead = new System.Windows.Forms.Label();
            this.txtPos01 = new System.Windows.Forms.TextBox();
            this.txtTemp01 = new System.Windows.Forms.TextBox();
            this.txtPos02 = new System.Windows.Forms.TextBox();
            this.txtTemp02 = new System.Windows.Forms.TextBox();
            this.txtPos03 = new System.Windows.Forms.TextBox();
            this.txtTemp03 = new System.Windows.Forms.TextBox();
            this.txtPos04 = new System.Windows.Forms.TextBox();
            this.txtTemp04 = new System.Windows.Forms.TextBox();
            this.txtPos05 = new System.Windows.Forms.TextBox();
            this.txtTemp05 = new System.Windows.Forms.TextBox();
            this.txtPos06 = new System.Windows.Forms.TextBox();
            this.txtTemp06 = new System.Windows.Forms.TextBox();
            this.txtPos07 = new System.Windows.Forms.TextBox();
            this.txtTemp07 = new System.Windows.Forms.TextBox();
            this.txtPos08 = new System.Windows.Forms.TextBox();
            this.txtTemp08 = new System.Windows.Forms.TextBox();
            this.txtPos09 = new System.Windows.Forms.TextBox();
            this.txtTemp09 = new System.Windows.Forms.TextBox();
            this.txtPos10 = new System.Windows.Forms.TextBox();
            this.txtTemp10 = new System.Windows.Forms.TextBox();
            this.txtPos11 = new System.Windows.Forms.TextBox();
            this.txtTemp11 = new System.Windows.Forms.TextBox();
            this.txtPos12 = new System.Windows.Forms.TextBox();
            this.txtTemp12 = new System.Windows.Forms.TextBox();
            this.txtPos13 = new System.Windows.Forms.TextBox();
            this.txtTemp13 = new System.Windows.Forms.TextBox();
            this.txtPos14 = new System.Windows.Forms.TextBox();
            this.txtTemp14 = new System.Windows.Forms.TextBox();
            this.txtPos15 = new System.Windows.Forms.TextBox();
            this.txtTemp15 = new System.Windows.Forms.TextBox();
            this.txtPos16 = new System.Windows.Forms.TextBox();
            this.txtTemp16 = new System.Windows.Forms.TextBox();
            this.txtPos17 = new System.Windows.Forms.TextBox();
            this.txtTemp17 = new System.Windows.Forms.TextBox();
            this.txtPos18 = new System.Windows.Forms.TextBox();
            this.txtTemp18 = new System.Windows.Forms.TextBox();
            this.txtPos19 = new System.Windows.Forms.TextBox();
            this.txtTemp19 = new System.Windows.Forms.TextBox();
            this.txtPos20 = new System.Windows.Forms.TextBox();
            this.txtTemp20 = new System.Windows.Forms.TextBox();
            this.btnSample = new System.Windows.Forms.Button();
            this.chkSample = new System.Windows.Forms.CheckBox();
            this.txtSample = new System.Windows.Forms.TextBox();
            this.lblMinutes = new System.Windows.Forms.Label();
            this.btnStop = new System.Windows.Forms.Button();
            this.btn_Clear = new System.Windows.Forms.Button();
            this.btnCalc = new System.Windows.Forms.Button();
            this.chkTrack1 = new System.Windows.Forms.CheckBox();
            this.btntest = new System.Windows.Forms.Button();
            this.txtComp_Debug = new System.Windows.Forms.TextBox();
            this.txtLast_Debug = new System.Windows.Forms.TextBox();
            this.txtCurr_Debug = new System.Windows.Forms.TextBox();
            this.txtMoved_Debug = new System.Windows.Forms.TextBox();
            this.tmrTemp = new System.Windows.Forms.Timer(this.components);
            this.tmrCurrent = new System.Windows.Forms.Timer(this.components);
            this.tmrSample = new System.Windows.Forms.Timer(this.components);
            this.MenuStrip1.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.Panel2.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dv)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nv)).BeginInit();
            this.SuspendLayout();
            //
            // MenuStrip1
            //
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.ExitToolStripMenuItem, this.NightVisionToolStripMenuItem, this.NetbookModeToolStripMenuItem, this.AboutToolStripMenuItem });
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(491, 24);
            this.MenuStrip1.BackColor = System.Drawing.Color.Black;
            //
            // ExitToolStripMenuItem
            //
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Text = "E&xit";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            //
            // NightVisionToolStripMenuItem
            //
            this.NightVisionToolStripMenuItem.Name = "NightVisionToolStripMenuItem";
            this.NightVisionToolStripMenuItem.Text = "&Night Vision";
            this.NightVisionToolStripMenuItem.CheckOnClick = true;
            this.NightVisionToolStripMenuItem.Click += new System.EventHandler(this.NightVisionToolStripMenuItem_Click);
            //
            // NetbookModeToolStripMenuItem
            //
            this.NetbookModeToolStripMenuItem.Name = "NetbookModeToolStripMenuItem";
            this.NetbookModeToolStripMenuItem.Text = "Net&book Mode";
            this.NetbookModeToolStripMenuItem.CheckOnClick = true;
            this.NetbookModeToolStripMenuItem.Click += new System.EventHandler(this.NetbookModeToolStripMenuItem_Click);
            //
            // AboutToolStripMenuItem
            //
            this.AboutToolStripMenuItem.Name = "AboutToolStripMenuItem";
            this.AboutToolStripMenuItem.Text = "&About";
            this.AboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            //
            // GroupBox3
            //
            this.GroupBox3.Controls.Add(this.Focus_In);
            this.GroupBox3.Controls.Add(this.Focus_Out);
            this.GroupBox3.Controls.Add(this.Panel1);
            this.GroupBox3.Controls.Add(this.lblSteps);
            this.GroupBox3.Controls.Add(this.txtSteps);
            this.GroupBox3.Controls.Add(this.lblSpeed);
            this.GroupBox3.Controls.Add(this.txtFSpeed);
            this.GroupBox3.Controls.Add(this.TrackBar1);
            this.GroupBox3.Controls.Add(this.lblNewPos);
            this.GroupBox3.Controls.Add(this.txtNewPos);
            this.GroupBox3.Controls.Add(this.btnGoto);
            this.GroupBox3.Controls.Add(this.lblPre);
            this.GroupBox3.Controls.Add(this.btnP1);
            this.GroupBox3.Controls.Add(this.btnP2);
            this.GroupBox3.Controls.Add(this.btnP3);
            this.GroupBox3.Controls.Add(this.btnP4);
            this.GroupBox3.Controls.Add(this.txtP1);
            this.GroupBox3.Controls.Add(this.txtP2);
            this.GroupBox3.Controls.Add(this.txtP3);
            this.GroupBox3.Controls.Add(this.txtP4);
            this.GroupBox3.Controls.Add(this.lblAbs);
            this.GroupBox3.Controls.Add(this.lblCurr1);
            this.GroupBox3.Controls.Add(this.txtCurrent);
            this.GroupBox3.Controls.Add(this.lblCurr2);
            this.GroupBox3.Controls.Add(this.btnSet);
            this.GroupBox3.Controls.Add(this.Panel2);
            this.GroupBox3.Controls.Add(this.chkSwap);
            this.GroupBox3.Controls.Add(this.Panel3);
            this.GroupBox3.Controls.Add(this.chkIgnore);
            this.GroupBox3.Controls.Add(this.chkDisable);
            this.GroupBox3.Location = new System.Drawing.Point(6, 27);
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.Size = new System.Drawing.Size(376, 369);
            this.GroupBox3.Text = "Focuser";
            //
            // pb_dv
            //
            this.pb_dv.Location = new System.Drawing.Point(388, 170);
            this.pb_dv.Name = "pb_dv";
            this.pb_dv.Size = new System.Drawing.Size(97, 230);
            //
            // pb_nv
            //
            this.pb_nv.Location = new System.Drawing.Point(388, 170);
            this.pb_nv.Name = "pb_nv";
            this.pb_nv.Size = new System.Drawing.Size(97, 230);
            //
            // lblTemp
            //
            this.lblTemp.Location = new System.Drawing.Point(388, 30);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(97, 30);
            this.lblTemp.Text = "";
            this.lblTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            //
            // lblDeluxe
            //
            this.lblDeluxe.AutoSize = true;
            this.lblDeluxe.Location = new System.Drawing.Point(388, 62);
            this.lblDeluxe.Name = "lblDeluxe";
            this.lblDeluxe.Text = "Deluxe";
            //
            // lblFirmware
            //
            this.lblFirmware.AutoSize = true;
            this.lblFirmware.Location = new System.Drawing.Point(388, 82);
            this.lblFirmware.Name = "lblFirmware";
            this.lblFirmware.Text = "Firmware";
            //
            // lblFirm1
            //
            this.lblFirm1.AutoSize = true;
            this.lblFirm1.Location = new System.Drawing.Point(388, 100);
            this.lblFirm1.Name = "lblFirm1";
            this.lblFirm1.Text = "";
            //
            // lblFirm2
            //
            this.lblFirm2.AutoSize = true;
            this.lblFirm2.Location = new System.Drawing.Point(413, 100);
            this.lblFirm2.Name = "lblFirm2";
            this.lblFirm2.Text = "";
            //
            // lblFirm3
            //
            this.lblFirm3.AutoSize = true;
            this.lblFirm3.Location = new System.Drawing.Point(438, 100);
            this.lblFirm3.Name = "lblFirm3";
            this.lblFirm3.Text = "";
            //
            // Button2
            //
            this.Button2.Location = new System.Drawing.Point(388, 122);
            this.Button2.Name = "Button2";
            this.Button2.Size = new System.Drawing.Size(97, 40);
            this.Button2.Text = "Unlink &ASCOM";
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            //
            // btnExp
            //
            this.btnExp.Location = new System.Drawing.Point(388, 410);
            this.btnExp.Name = "btnExp";
            this.btnExp.Size = new System.Drawing.Size(97, 30);
            this.btnExp.Text = "&Table >>";
            this.btnExp.Click += new System.EventHandler(this.btnExp_Click);
            //
            // btnConnect
            //
            this.btnConnect.Location = new System.Drawing.Point(388, 449);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(97, 40);
            this.btnConnect.Text = "&Connect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            //
            // btnExit
            //
            this.btnExit.Location = new System.Drawing.Point(388, 495);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(97, 28);
            this.btnExit.Text = "E&xit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            //
            // chkTrack
            //
            this.chkTrack.AutoSize = true;
            this.chkTrack.Location = new System.Drawing.Point(12, 405);
            this.chkTrack.Name = "chkTrack";
            this.chkTrack.Text = "Track temperature";
            this.chkTrack.Click += new System.EventHandler(this.chkTrack_Click);
            //
            // lblSlope
            //
            this.lblSlope.AutoSize = true;
            this.lblSlope.Location = new System.Drawing.Point(12, 440);
            this.lblSlope.Name = "lblSlope";
            this.lblSlope.Text = "Slope";
            //
            // txtSlope
            //
            this.txtSlope.Location = new System.Drawing.Point(60, 437);
            this.txtSlope.Name = "txtSlope";
            this.txtSlope.Size = new System.Drawing.Size(70, 20);
            this.txtSlope.Text = "0";
            this.txtSlope.LostFocus += new System.EventHandler(this.txtSlope_LostFocus);
            //
            // lblSize
            //
            this.lblSize.AutoSize = true;
            this.lblSize.Location = new System.Drawing.Point(150, 440);
            this.lblSize.Name = "lblSize";
            this.lblSize.Text = "Step size";
            //
            // txtSize
            //
            this.txtSize.Location = new System.Drawing.Point(215, 437);
            this.txtSize.Name = "txtSize";
            this.txtSize.Size = new System.Drawing.Size(45, 20);
            this.txtSize.Leave += new System.EventHandler(this.txtSize_Leave);
            //
            // Focus_In
            //
            this.Focus_In.Location = new System.Drawing.Point(10, 20);
            this.Focus_In.Name = "Focus_In";
            this.Focus_In.Size = new System.Drawing.Size(110, 40);
            this.Focus_In.Text = "&In";
            this.Focus_In.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Focus_In_MouseDown);
            this.Focus_In.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Focus_In_MouseUp);
            //
            // Focus_Out
            //
            this.Focus_Out.Location = new System.Drawing.Point(130, 20);
            this.Focus_Out.Name = "Focus_Out";
            this.Focus_Out.Size = new System.Drawing.Size(110, 40);
            this.Focus_Out.Text = "&Out";
            this.Focus_Out.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Focus_Out_MouseDown);
            this.Focus_Out.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Focus_Out_MouseUp);
            //
            // Panel1
            //
            this.Panel1.Controls.Add(this.rdoCont);
            this.Panel1.Controls.Add(this.rdoStep);
            this.Panel1.Location = new System.Drawing.Point(250, 14);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(120, 50);
            //
            // rdoCont
            //
            this.rdoCont.AutoSize = true;
            this.rdoCont.Location = new System.Drawing.Point(3, 3);
            this.rdoCont.Name = "rdoCont";
            this.rdoCont.Text = "Continuous";
            this.rdoCont.Checked = true;
            //
            // rdoStep
            //
            this.rdoStep.AutoSize = true;
            this.rdoStep.Location = new System.Drawing.Point(3, 26);
            this.rdoStep.Name = "rdoStep";
            this.rdoStep.Text = "Stepped";
            //
            // lblSteps
            //
            this.lblSteps.AutoSize = true;
            this.lblSteps.Location = new System.Drawing.Point(10, 73);
            this.lblSteps.Name = "lblSteps";
            this.lblSteps.Text = "Steps";
            //
            // txtSteps
            //
            this.txtSteps.Location = new System.Drawing.Point(60, 70);
            this.txtSteps.Name = "txtSteps";
            this.txtSteps.Size = new System.Drawing.Size(50, 20);
            //
            // lblSpeed
            //
            this.lblSpeed.AutoSize = true;
            this.lblSpeed.Location = new System.Drawing.Point(130, 73);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Text = "Speed";
            //
            // txtFSpeed
            //
            this.txtFSpeed.Location = new System.Drawing.Point(180, 70);
            this.txtFSpeed.Name = "txtFSpeed";
            this.txtFSpeed.Size = new System.Drawing.Size(40, 20);
            //
            // TrackBar1
            //
            this.TrackBar1.Location = new System.Drawing.Point(10, 95);
            this.TrackBar1.Name = "TrackBar1";
            this.TrackBar1.Size = new System.Drawing.Size(356, 45);
            this.TrackBar1.Minimum = 1;
            this.TrackBar1.Value = 5;
            this.TrackBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TrackBar1_MouseUp);
            //
            // lblNewPos
            //
            this.lblNewPos.AutoSize = true;
            this.lblNewPos.Location = new System.Drawing.Point(10, 148);
            this.lblNewPos.Name = "lblNewPos";
            this.lblNewPos.Text = "New position";
            //
            // txtNewPos
            //
            this.txtNewPos.Location = new System.Drawing.Point(100, 145);
            this.txtNewPos.Name = "txtNewPos";
            this.txtNewPos.Size = new System.Drawing.Size(70, 20);
            //
            // btnGoto
            //
            this.btnGoto.Location = new System.Drawing.Point(180, 143);
            this.btnGoto.Name = "btnGoto";
            this.btnGoto.Size = new System.Drawing.Size(75, 23);
            this.btnGoto.Text = "&Go to";
            this.btnGoto.Click += new System.EventHandler(this.btnGoto_Click);
            //
            // lblPre
            //
            this.lblPre.AutoSize = true;
            this.lblPre.Location = new System.Drawing.Point(275, 178);
            this.lblPre.Name = "lblPre";
            this.lblPre.Text = "Presets";
            //
            // btnP1
            //
            this.btnP1.Location = new System.Drawing.Point(10, 175);
            this.btnP1.Name = "btnP1";
            this.btnP1.Size = new System.Drawing.Size(60, 23);
            this.btnP1.Text = "P1";
            this.btnP1.Click += new System.EventHandler(this.btnP1_Click);
            //
            // btnP2
            //
            this.btnP2.Location = new System.Drawing.Point(75, 175);
            this.btnP2.Name = "btnP2";
            this.btnP2.Size = new System.Drawing.Size(60, 23);
            this.btnP2.Text = "P2";
            this.btnP2.Click += new System.EventHandler(this.btnP2_Click);
            //
            // btnP3
            //
            this.btnP3.Location = new System.Drawing.Point(140, 175);
            this.btnP3.Name = "btnP3";
            this.btnP3.Size = new System.Drawing.Size(60, 23);
            this.btnP3.Text = "P3";
            this.btnP3.Click += new System.EventHandler(this.btnP3_Click);
            //
            // btnP4
            //
            this.btnP4.Location = new System.Drawing.Point(205, 175);
            this.btnP4.Name = "btnP4";
            this.btnP4.Size = new System.Drawing.Size(60, 23);
            this.btnP4.Text = "P4";
            this.btnP4.Click += new System.EventHandler(this.btnP4_Click);
            //
            // txtP1
            //
            this.txtP1.Location = new System.Drawing.Point(10, 202);
            this.txtP1.Name = "txtP1";
            this.txtP1.Size = new System.Drawing.Size(60, 20);
            this.txtP1.Leave += new System.EventHandler(this.txtP1_Leave);
            //
            // txtP2
            //
            this.txtP2.Location = new System.Drawing.Point(75, 202);
            this.txtP2.Name = "txtP2";
            this.txtP2.Size = new System.Drawing.Size(60, 20);
            this.txtP2.Leave += new System.EventHandler(this.txtP2_Leave);
            //
            // txtP3
            //
            this.txtP3.Location = new System.Drawing.Point(140, 202);
            this.txtP3.Name = "txtP3";
            this.txtP3.Size = new System.Drawing.Size(60, 20);
            this.txtP3.Leave += new System.EventHandler(this.txtP3_Leave);
            //
            // txtP4
            //
            this.txtP4.Location = new System.Drawing.Point(205, 202);
            this.txtP4.Name = "txtP4";
            this.txtP4.Size = new System.Drawing.Size(60, 20);
            this.txtP4.Leave += new System.EventHandler(this.txtP4_Leave);
            //
            // lblAbs
            //
            this.lblAbs.AutoSize = true;
            this.lblAbs.Location = new System.Drawing.Point(10, 240);
            this.lblAbs.Name = "lblAbs";
            this.lblAbs.Text = "Absolute position";
            //
            // lblCurr1
            //
            this.lblCurr1.AutoSize = true;
            this.lblCurr1.Location = new System.Drawing.Point(10, 265);
            this.lblCurr1.Name = "lblCurr1";
            this.lblCurr1.Text = "Current";
            //
            // txtCurrent
            //
            this.txtCurrent.Location = new System.Drawing.Point(70, 262);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.Size = new System.Drawing.Size(70, 20);
            this.txtCurrent.Enter += new System.EventHandler(this.txtCurrent_Enter);
            this.txtCurrent.Leave += new System.EventHandler(this.txtCurrent_Leave);
            //
            // lblCurr2
            //
            this.lblCurr2.AutoSize = true;
            this.lblCurr2.Location = new System.Drawing.Point(145, 265);
            this.lblCurr2.Name = "lblCurr2";
            this.lblCurr2.Text = "steps";
            //
            // btnSet
            //
            this.btnSet.Location = new System.Drawing.Point(190, 260);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.Text = "&Set";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            //
            // Panel2
            //
            this.Panel2.Controls.Add(this.rdoFull);
            this.Panel2.Controls.Add(this.rdoHalf);
            this.Panel2.Location = new System.Drawing.Point(10, 290);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(170, 24);
            //
            // rdoFull
            //
            this.rdoFull.AutoSize = true;
            this.rdoFull.Location = new System.Drawing.Point(0, 2);
            this.rdoFull.Name = "rdoFull";
            this.rdoFull.Text = "Full step";
            this.rdoFull.Checked = true;
            this.rdoFull.CheckedChanged += new System.EventHandler(this.rdoFull_CheckedChanged);
            //
            // rdoHalf
            //
            this.rdoHalf.AutoSize = true;
            this.rdoHalf.Location = new System.Drawing.Point(100, 2);
            this.rdoHalf.Name = "rdoHalf";
            this.rdoHalf.Text = "Half step";
            //
            // chkSwap
            //
            this.chkSwap.AutoSize = true;
            this.chkSwap.Location = new System.Drawing.Point(190, 292);
            this.chkSwap.Name = "chkSwap";
            this.chkSwap.Text = "Reverse directions";
            this.chkSwap.CheckedChanged += new System.EventHandler(this.chkSwap_CheckedChanged);
            //
            // Panel3
            //
            this.Panel3.Controls.Add(this.rdoDegC);
            this.Panel3.Controls.Add(this.rdoDegF);
            this.Panel3.Location = new System.Drawing.Point(10, 315);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(170, 24);
            //
            // rdoDegC
            //
            this.rdoDegC.AutoSize = true;
            this.rdoDegC.Location = new System.Drawing.Point(0, 2);
            this.rdoDegC.Name = "rdoDegC";
            this.rdoDegC.Text = "°C";
            this.rdoDegC.Checked = true;
            this.rdoDegC.CheckedChanged += new System.EventHandler(this.rdoDegC_CheckedChanged);
            //
            // rdoDegF
            //
            this.rdoDegF.AutoSize = true;
            this.rdoDegF.Location = new System.Drawing.Point(100, 2);
            this.rdoDegF.Name = "rdoDegF";
            this.rdoDegF.Text = "°F";
            this.rdoDegF.CheckedChanged += new System.EventHandler(this.rdoDegF_CheckedChanged);
            //
            // chkIgnore
            //
            this.chkIgnore.AutoSize = true;
            this.chkIgnore.Location = new System.Drawing.Point(190, 317);
            this.chkIgnore.Name = "chkIgnore";
            this.chkIgnore.Text = "Ignore compensation";
            this.chkIgnore.CheckedChanged += new System.EventHandler(this.chkIgnore_CheckedChanged);
            //
            // chkDisable
            //
            this.chkDisable.AutoSize = true;
            this.chkDisable.Location = new System.Drawing.Point(190, 340);
            this.chkDisable.Name = "chkDisable";
            this.chkDisable.Text = "No temperature";
            this.chkDisable.CheckedChanged += new System.EventHandler(this.chkDisable_CheckedChanged);
            //
            // GroupBox2
            //
            this.GroupBox2.Controls.Add(this.lblPosHead);
            this.GroupBox2.Controls.Add(this.lblTempHead);
            this.GroupBox2.Controls.Add(this.txtPos01);
            this.GroupBox2.Controls.Add(this.txtTemp01);
            this.GroupBox2.Controls.Add(this.txtPos02);
            this.GroupBox2.Controls.Add(this.txtTemp02);
            this.GroupBox2.Controls.Add(this.txtPos03);
            this.GroupBox2.Controls.Add(this.txtTemp03);
            this.GroupBox2.Controls.Add(this.txtPos04);
            this.GroupBox2.Controls.Add(this.txtTemp04);
            this.GroupBox2.Controls.Add(this.txtPos05);
            this.GroupBox2.Controls.Add(this.txtTemp05);
            this.GroupBox2.Controls.Add(this.txtPos06);
            this.GroupBox2.Controls.Add(this.txtTemp06);
            this.GroupBox2.Controls.Add(this.txtPos07);
            this.GroupBox2.Controls.Add(this.txtTemp07);
            this.GroupBox2.Controls.Add(this.txtPos08);
            this.GroupBox2.Controls.Add(this.txtTemp08);
            this.GroupBox2.Controls.Add(this.txtPos09);
            this.GroupBox2.Controls.Add(this.txtTemp09);
            this.GroupBox2.Controls.Add(this.txtPos10);
            this.GroupBox2.Controls.Add(this.txtTemp10);
            this.GroupBox2.Controls.Add(this.txtPos11);
            this.GroupBox2.Controls.Add(this.txtTemp11);
            this.GroupBox2.Controls.Add(this.txtPos12);
            this.GroupBox2.Controls.Add(this.txtTemp12);
            this.GroupBox2.Controls.Add(this.txtPos13);
            this.GroupBox2.Controls.Add(this.txtTemp13);
            this.GroupBox2.Controls.Add(this.txtPos14);
            this.GroupBox2.Controls.Add(this.txtTemp14);
            this.GroupBox2.Controls.Add(this.txtPos15);
            this.GroupBox2.Controls.Add(this.txtTemp15);
            this.GroupBox2.Controls.Add(this.txtPos16);
            this.GroupBox2.Controls.Add(this.txtTemp16);
            this.GroupBox2.Controls.Add(this.txtPos17);
            this.GroupBox2.Controls.Add(this.txtTemp17);
            this.GroupBox2.Controls.Add(this.txtPos18);
            this.GroupBox2.Controls.Add(this.txtTemp18);
            this.GroupBox2.Controls.Add(this.txtPos19);
            this.GroupBox2.Controls.Add(this.txtTemp19);
            this.GroupBox2.Controls.Add(this.txtPos20);
            this.GroupBox2.Controls.Add(this.txtTemp20);
            this.GroupBox2.Location = new System.Drawing.Point(500, 27);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(195, 470);
            this.GroupBox2.Text = "Calibration";
            //
            // lblPosHead
            //
            this.lblPosHead.AutoSize = true;
            this.lblPosHead.Location = new System.Drawing.Point(10, 18);
            this.lblPosHead.Name = "lblPosHead";
            this.lblPosHead.Text = "Position";
            //
            // lblTempHead
            //
            this.lblTempHead.AutoSize = true;
            this.lblTempHead.Location = new System.Drawing.Point(100, 18);
            this.lblTempHead.Name = "lblTempHead";
            this.lblTempHead.Text = "Temperature";
            //
            // txtPos01
            //
            this.txtPos01.Location = new System.Drawing.Point(10, 38);
            this.txtPos01.Name = "txtPos01";
            this.txtPos01.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp01
            //
            this.txtTemp01.Location = new System.Drawing.Point(100, 38);
            this.txtTemp01.Name = "txtTemp01";
            this.txtTemp01.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos02
            //
            this.txtPos02.Location = new System.Drawing.Point(10, 59);
            this.txtPos02.Name = "txtPos02";
            this.txtPos02.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp02
            //
            this.txtTemp02.Location = new System.Drawing.Point(100, 59);
            this.txtTemp02.Name = "txtTemp02";
            this.txtTemp02.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos03
            //
            this.txtPos03.Location = new System.Drawing.Point(10, 80);
            this.txtPos03.Name = "txtPos03";
            this.txtPos03.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp03
            //
            this.txtTemp03.Location = new System.Drawing.Point(100, 80);
            this.txtTemp03.Name = "txtTemp03";
            this.txtTemp03.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos04
            //
            this.txtPos04.Location = new System.Drawing.Point(10, 101);
            this.txtPos04.Name = "txtPos04";
            this.txtPos04.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp04
            //
            this.txtTemp04.Location = new System.Drawing.Point(100, 101);
            this.txtTemp04.Name = "txtTemp04";
            this.txtTemp04.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos05
            //
            this.txtPos05.Location = new System.Drawing.Point(10, 122);
            this.txtPos05.Name = "txtPos05";
            this.txtPos05.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp05
            //
            this.txtTemp05.Location = new System.Drawing.Point(100, 122);
            this.txtTemp05.Name = "txtTemp05";
            this.txtTemp05.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos06
            //
            this.txtPos06.Location = new System.Drawing.Point(10, 143);
            this.txtPos06.Name = "txtPos06";
            this.txtPos06.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp06
            //
            this.txtTemp06.Location = new System.Drawing.Point(100, 143);
            this.txtTemp06.Name = "txtTemp06";
            this.txtTemp06.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos07
            //
            this.txtPos07.Location = new System.Drawing.Point(10, 164);
            this.txtPos07.Name = "txtPos07";
            this.txtPos07.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp07
            //
            this.txtTemp07.Location = new System.Drawing.Point(100, 164);
            this.txtTemp07.Name = "txtTemp07";
            this.txtTemp07.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos08
            //
            this.txtPos08.Location = new System.Drawing.Point(10, 185);
            this.txtPos08.Name = "txtPos08";
            this.txtPos08.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp08
            //
            this.txtTemp08.Location = new System.Drawing.Point(100, 185);
            this.txtTemp08.Name = "txtTemp08";
            this.txtTemp08.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos09
            //
            this.txtPos09.Location = new System.Drawing.Point(10, 206);
            this.txtPos09.Name = "txtPos09";
            this.txtPos09.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp09
            //
            this.txtTemp09.Location = new System.Drawing.Point(100, 206);
            this.txtTemp09.Name = "txtTemp09";
            this.txtTemp09.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos10
            //
            this.txtPos10.Location = new System.Drawing.Point(10, 227);
            this.txtPos10.Name = "txtPos10";
            this.txtPos10.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp10
            //
            this.txtTemp10.Location = new System.Drawing.Point(100, 227);
            this.txtTemp10.Name = "txtTemp10";
            this.txtTemp10.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos11
            //
            this.txtPos11.Location = new System.Drawing.Point(10, 248);
            this.txtPos11.Name = "txtPos11";
            this.txtPos11.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp11
            //
            this.txtTemp11.Location = new System.Drawing.Point(100, 248);
            this.txtTemp11.Name = "txtTemp11";
            this.txtTemp11.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos12
            //
            this.txtPos12.Location = new System.Drawing.Point(10, 269);
            this.txtPos12.Name = "txtPos12";
            this.txtPos12.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp12
            //
            this.txtTemp12.Location = new System.Drawing.Point(100, 269);
            this.txtTemp12.Name = "txtTemp12";
            this.txtTemp12.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos13
            //
            this.txtPos13.Location = new System.Drawing.Point(10, 290);
            this.txtPos13.Name = "txtPos13";
            this.txtPos13.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp13
            //
            this.txtTemp13.Location = new System.Drawing.Point(100, 290);
            this.txtTemp13.Name = "txtTemp13";
            this.txtTemp13.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos14
            //
            this.txtPos14.Location = new System.Drawing.Point(10, 311);
            this.txtPos14.Name = "txtPos14";
            this.txtPos14.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp14
            //
            this.txtTemp14.Location = new System.Drawing.Point(100, 311);
            this.txtTemp14.Name = "txtTemp14";
            this.txtTemp14.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos15
            //
            this.txtPos15.Location = new System.Drawing.Point(10, 332);
            this.txtPos15.Name = "txtPos15";
            this.txtPos15.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp15
            //
            this.txtTemp15.Location = new System.Drawing.Point(100, 332);
            this.txtTemp15.Name = "txtTemp15";
            this.txtTemp15.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos16
            //
            this.txtPos16.Location = new System.Drawing.Point(10, 353);
            this.txtPos16.Name = "txtPos16";
            this.txtPos16.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp16
            //
            this.txtTemp16.Location = new System.Drawing.Point(100, 353);
            this.txtTemp16.Name = "txtTemp16";
            this.txtTemp16.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos17
            //
            this.txtPos17.Location = new System.Drawing.Point(10, 374);
            this.txtPos17.Name = "txtPos17";
            this.txtPos17.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp17
            //
            this.txtTemp17.Location = new System.Drawing.Point(100, 374);
            this.txtTemp17.Name = "txtTemp17";
            this.txtTemp17.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos18
            //
            this.txtPos18.Location = new System.Drawing.Point(10, 395);
            this.txtPos18.Name = "txtPos18";
            this.txtPos18.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp18
            //
            this.txtTemp18.Location = new System.Drawing.Point(100, 395);
            this.txtTemp18.Name = "txtTemp18";
            this.txtTemp18.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos19
            //
            this.txtPos19.Location = new System.Drawing.Point(10, 416);
            this.txtPos19.Name = "txtPos19";
            this.txtPos19.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp19
            //
            this.txtTemp19.Location = new System.Drawing.Point(100, 416);
            this.txtTemp19.Name = "txtTemp19";
            this.txtTemp19.Size = new System.Drawing.Size(80, 20);
            //
            // txtPos20
            //
            this.txtPos20.Location = new System.Drawing.Point(10, 437);
            this.txtPos20.Name = "txtPos20";
            this.txtPos20.Size = new System.Drawing.Size(80, 20);
            //
            // txtTemp20
            //
            this.txtTemp20.Location = new System.Drawing.Point(100, 437);
            this.txtTemp20.Name = "txtTemp20";
            this.txtTemp20.Size = new System.Drawing.Size(80, 20);
            //
            // btnSample
            //
            this.btnSample.Location = new System.Drawing.Point(710, 40);
            this.btnSample.Name = "btnSample";
            this.btnSample.Size = new System.Drawing.Size(110, 25);
            this.btnSample.Text = "Sa&mple";
            this.btnSample.Click += new System.EventHandler(this.btnSample_Click);
            //
            // chkSample
            //
            this.chkSample.AutoSize = true;
            this.chkSample.Location = new System.Drawing.Point(710, 72);
            this.chkSample.Name = "chkSample";
            this.chkSample.Text = "Every";
            //
            // txtSample
            //
            this.txtSample.Location = new System.Drawing.Point(770, 70);
            this.txtSample.Name = "txtSample";
            this.txtSample.Size = new System.Drawing.Size(40, 20);
            this.txtSample.Text = "5";
            //
            // lblMinutes
            //
            this.lblMinutes.AutoSize = true;
            this.lblMinutes.Location = new System.Drawing.Point(815, 73);
            this.lblMinutes.Name = "lblMinutes";
            this.lblMinutes.Text = "minutes";
            //
            // btnStop
            //
            this.btnStop.Location = new System.Drawing.Point(710, 100);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(110, 25);
            this.btnStop.Text = "S&top";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            //
            // btn_Clear
            //
            this.btn_Clear.Location = new System.Drawing.Point(710, 130);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new System.Drawing.Size(110, 25);
            this.btn_Clear.Text = "C&lear";
            this.btn_Clear.Click += new System.EventHandler(this.btn_Clear_Click);
            //
            // btnCalc
            //
            this.btnCalc.Location = new System.Drawing.Point(710, 170);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(110, 25);
            this.btnCalc.Text = "Calc&ulate slope";
            this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
            //
            // chkTrack1
            //
            this.chkTrack1.AutoSize = true;
            this.chkTrack1.Location = new System.Drawing.Point(710, 205);
            this.chkTrack1.Name = "chkTrack1";
            this.chkTrack1.Text = "Track temperature";
            this.chkTrack1.Click += new System.EventHandler(this.chkTrack1_Click);
            //
            // btntest
            //
            this.btntest.Location = new System.Drawing.Point(710, 240);
            this.btntest.Name = "btntest";
            this.btntest.Size = new System.Drawing.Size(110, 25);
            this.btntest.Text = "Test";
            this.btntest.Click += new System.EventHandler(this.btntest_Click);
            //
            // txtComp_Debug
            //
            this.txtComp_Debug.Location = new System.Drawing.Point(710, 280);
            this.txtComp_Debug.Name = "txtComp_Debug";
            this.txtComp_Debug.Size = new System.Drawing.Size(110, 20);
            //
            // txtLast_Debug
            //
            this.txtLast_Debug.Location = new System.Drawing.Point(710, 305);
            this.txtLast_Debug.Name = "txtLast_Debug";
            this.txtLast_Debug.Size = new System.Drawing.Size(110, 20);
            //
            // txtCurr_Debug
            //
            this.txtCurr_Debug.Location = new System.Drawing.Point(710, 330);
            this.txtCurr_Debug.Name = "txtCurr_Debug";
            this.txtCurr_Debug.Size = new System.Drawing.Size(110, 20);
            //
            // txtMoved_Debug
            //
            this.txtMoved_Debug.Location = new System.Drawing.Point(710, 355);
            this.txtMoved_Debug.Name = "txtMoved_Debug";
            this.txtMoved_Debug.Size = new System.Drawing.Size(110, 20);
            //
            // tmrTemp
            //
            this.tmrTemp.Interval = 2000;
            this.tmrTemp.Tick += new System.EventHandler(this.tmrTemp_Tick);
            //
            // tmrCurrent
            //
            this.tmrCurrent.Interval = 1000;
            this.tmrCurrent.Tick += new System.EventHandler(this.tmrCurrent_Tick);
            //
            // tmrSample
            //
            this.tmrSample.Tick += new System.EventHandler(this.tmrSample_Tick);
            //
            // main_frm
            //
            this.ClientSize = new System.Drawing.Size(491, 529);
            this.Controls.Add(this.MenuStrip1);
            this.Controls.Add(this.GroupBox3);
            this.Controls.Add(this.pb_dv);
            this.Controls.Add(this.pb_nv);
            this.Controls.Add(this.lblTemp);
            this.Controls.Add(this.lblDeluxe);
            this.Controls.Add(this.lblFirmware);
            this.Controls.Add(this.lblFirm1);
            this.Controls.Add(this.lblFirm2);
            this.Controls.Add(this.lblFirm3);
            this.Controls.Add(this.Button2);
            this.Controls.Add(this.btnExp);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.chkTrack);
            this.Controls.Add(this.lblSlope);
            this.Controls.Add(this.txtSlope);
            this.Controls.Add(this.lblSize);
            this.Controls.Add(this.txtSize);
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.btnSample);
            this.Controls.Add(this.chkSample);
            this.Controls.Add(this.txtSample);
            this.Controls.Add(this.lblMinutes);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btn_Clear);
            this.Controls.Add(this.btnCalc);
            this.Controls.Add(this.chkTrack1);
            this.Controls.Add(this.btntest);
            this.Controls.Add(this.txtComp_Debug);
            this.Controls.Add(this.txtLast_Debug);
            this.Controls.Add(this.txtCurr_Debug);
            this.Controls.Add(this.txtMoved_Debug);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.MenuStrip1;
            this.MaximizeBox = false;
            this.Name = "main_frm";
            this.Text = "LandaTec Focuser";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.Panel1.ResumeLayout(false);
            this.Panel1.PerformLayout();
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_dv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_nv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.MenuStrip MenuStrip1;
        internal System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem NightVisionToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem NetbookModeToolStripMenuItem;
        internal System.Windows.Forms.ToolStripMenuItem AboutToolStripMenuItem;
        internal System.Windows.Forms.GroupBox GroupBox3;
        internal System.Windows.Forms.PictureBox pb_dv;
        internal System.Windows.Forms.PictureBox pb_nv;
        internal System.Windows.Forms.Label lblTemp;
        internal System.Windows.Forms.Label lblDeluxe;
        internal System.Windows.Forms.Label lblFirmware;
        internal System.Windows.Forms.Label lblFirm1;
        internal System.Windows.Forms.Label lblFirm2;
        internal System.Windows.Forms.Label lblFirm3;
        internal System.Windows.Forms.Button Button2;
        internal System.Windows.Forms.Button btnExp;
        internal System.Windows.Forms.Button btnConnect;
        internal System.Windows.Forms.Button btnExit;
        internal System.Windows.Forms.CheckBox chkTrack;
        internal System.Windows.Forms.Label lblSlope;
        internal System.Windows.Forms.TextBox txtSlope;
        internal System.Windows.Forms.Label lblSize;
        internal System.Windows.Forms.TextBox txtSize;
        internal System.Windows.Forms.Button Focus_In;
        internal System.Windows.Forms.Button Focus_Out;
        internal System.Windows.Forms.Panel Panel1;
        internal System.Windows.Forms.RadioButton rdoCont;
        internal System.Windows.Forms.RadioButton rdoStep;
        internal System.Windows.Forms.Label lblSteps;
        internal System.Windows.Forms.TextBox txtSteps;
        internal System.Windows.Forms.Label lblSpeed;
        internal System.Windows.Forms.TextBox txtFSpeed;
        internal System.Windows.Forms.TrackBar TrackBar1;
        internal System.Windows.Forms.Label lblNewPos;
        internal System.Windows.Forms.TextBox txtNewPos;
        internal System.Windows.Forms.Button btnGoto;
        internal System.Windows.Forms.Label lblPre;
        internal System.Windows.Forms.Button btnP1;
        internal System.Windows.Forms.Button btnP2;
        internal System.Windows.Forms.Button btnP3;
        internal System.Windows.Forms.Button btnP4;
        internal System.Windows.Forms.TextBox txtP1;
        internal System.Windows.Forms.TextBox txtP2;
        internal System.Windows.Forms.TextBox txtP3;
        internal System.Windows.Forms.TextBox txtP4;
        internal System.Windows.Forms.Label lblAbs;
        internal System.Windows.Forms.Label lblCurr1;
        internal System.Windows.Forms.TextBox txtCurrent;
        internal System.Windows.Forms.Label lblCurr2;
        internal System.Windows.Forms.Button btnSet;
        internal System.Windows.Forms.Panel Panel2;
        internal System.Windows.Forms.RadioButton rdoFull;
        internal System.Windows.Forms.RadioButton rdoHalf;
        internal System.Windows.Forms.CheckBox chkSwap;
        internal System.Windows.Forms.Panel Panel3;
        internal System.Windows.Forms.RadioButton rdoDegC;
        internal System.Windows.Forms.RadioButton rdoDegF;
        internal System.Windows.Forms.CheckBox chkIgnore;
        internal System.Windows.Forms.CheckBox chkDisable;
        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.Label lblPosHead;
        internal System.Windows.Forms.Label lblTempHead;
        internal System.Windows.Forms.TextBox txtPos01;
        internal System.Windows.Forms.TextBox txtTemp01;
        internal System.Windows.Forms.TextBox txtPos02;
        internal System.Windows.Forms.TextBox txtTemp02;
        internal System.Windows.Forms.TextBox txtPos03;
        internal System.Windows.Forms.TextBox txtTemp03;
        internal System.Windows.Forms.TextBox txtPos04;
        internal System.Windows.Forms.TextBox txtTemp04;
        internal System.Windows.Forms.TextBox txtPos05;
        internal System.Windows.Forms.TextBox txtTemp05;
        internal System.Windows.Forms.TextBox txtPos06;
        internal System.Windows.Forms.TextBox txtTemp06;
        internal System.Windows.Forms.TextBox txtPos07;
        internal System.Windows.Forms.TextBox txtTemp07;
        internal System.Windows.Forms.TextBox txtPos08;
        internal System.Windows.Forms.TextBox txtTemp08;
        internal System.Windows.Forms.TextBox txtPos09;
        internal System.Windows.Forms.TextBox txtTemp09;
        internal System.Windows.Forms.TextBox txtPos10;
        internal System.Windows.Forms.TextBox txtTemp10;
        internal System.Windows.Forms.TextBox txtPos11;
        internal System.Windows.Forms.TextBox txtTemp11;
        internal System.Windows.Forms.TextBox txtPos12;
        internal System.Windows.Forms.TextBox txtTemp12;
        internal System.Windows.Forms.TextBox txtPos13;
        internal System.Windows.Forms.TextBox txtTemp13;
        internal System.Windows.Forms.TextBox txtPos14;
        internal System.Windows.Forms.TextBox txtTemp14;
        internal System.Windows.Forms.TextBox txtPos15;
        internal System.Windows.Forms.TextBox txtTemp15;
        internal System.Windows.Forms.TextBox txtPos16;
        internal System.Windows.Forms.TextBox txtTemp16;
        internal System.Windows.Forms.TextBox txtPos17;
        internal System.Windows.Forms.TextBox txtTemp17;
        internal System.Windows.Forms.TextBox txtPos18;
        internal System.Windows.Forms.TextBox txtTemp18;
        internal System.Windows.Forms.TextBox txtPos19;
        internal System.Windows.Forms.TextBox txtTemp19;
        internal System.Windows.Forms.TextBox txtPos20;
        internal System.Windows.Forms.TextBox txtTemp20;
        internal System.Windows.Forms.Button btnSample;
        internal System.Windows.Forms.CheckBox chkSample;
        internal System.Windows.Forms.TextBox txtSample;
        internal System.Windows.Forms.Label lblMinutes;
        internal System.Windows.Forms.Button btnStop;
        internal System.Windows.Forms.Button btn_Clear;
        internal System.Windows.Forms.Button btnCalc;
        internal System.Windows.Forms.CheckBox chkTrack1;
        internal System.Windows.Forms.Button btntest;
        internal System.Windows.Forms.TextBox txtComp_Debug;
        internal System.Windows.Forms.TextBox txtLast_Debug;
        internal System.Windows.Forms.TextBox txtCurr_Debug;
        internal System.Windows.Forms.TextBox txtMoved_Debug;
        internal System.Windows.Forms.Timer tmrTemp;
        internal System.Windows.Forms.Timer tmrCurrent;
        internal System.Windows.Forms.Timer tmrSample;

        #endregion

    }
}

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
                bool x = fillbuffer(79, 00, 00, 00, 00, 00, 00, 00, 00, 00);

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
                bool x = fillbuffer(81, 00, 00, 00, 00, 00, 00, 00, 00, 00);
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
        private void EnableFormFontrols()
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
        private void DisableFormFontrols()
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
                int newpos = Convert.ToInt32(txtNewPos.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535", "LandaTec v1.2", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Convert.ToInt32(txtCurrent.Text);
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
            HidDeviceData RxBuffer;
            int transpos;
            ASCOM.Helper.Profile X = new ASCOM.Helper.Profile();
            X.DeviceTypeV = "Focuser";
            int fspd = checked((int)Math.Round(Conversion.Val(X.GetValue(s_csDriverID, "FSpeed"))));
            int MSB, LSB;
            int mode = checked((int)Math.Round(Conversion.Val(X.GetValue(s_csDriverID, "StepMode"))));

            if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter sw = new StreamWriter(logfile, true);
                sw.WriteLine("MGM " + Conversions.ToString(mode) + "\r\n");
                sw.Close();
            }

            int revdirs;

            revdirs = Conversions.ToInteger(X.GetValue(s_csDriverID, "RevDirs"));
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

            bool x = checked(fillbuffer((byte)dir, (byte)MSB, (byte)LSB, (byte)fspd, (byte)revdirs, (byte)mode, 00, 00, 00, 00));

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
            RxBuffer = HidDevice.Read();
            X.WriteValue(s_csDriverID, "LastPos", Conversions.ToString(newpos));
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
                int newpos = Convert.ToInt32(txtP1.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 1", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Convert.ToInt32(txtCurrent.Text);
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
                int newpos = Convert.ToInt32(txtP2.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 2", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Convert.ToInt32(txtCurrent.Text);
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
                int newpos = Convert.ToInt32(txtP3.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 3", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Convert.ToInt32(txtCurrent.Text);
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
                int newpos = Convert.ToInt32(txtP4.Text);

                if (newpos < 0 | newpos > 65535)
                {
                    MessageBox.Show("Please enter a numeric value between 0 and 65535 for Preset 4", "LandaTec", MessageBoxButtons.OK);
                    return;
                }

                int oldpos = Convert.ToInt32(txtCurrent.Text);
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
            ASCOM.Helper.Profile X = new ASCOM.Helper.Profile();
            tmrTemp.Enabled = false;
            txtFSpeed.Text = Conversions.ToString(TrackBar1.Value);
            X.DeviceTypeV = "Focuser";
            X.WriteValue(s_csDriverID, "FSpeed", txtFSpeed.Text);
            bool x = fillbuffer(74, checked((byte)TrackBar1.Value), 00, 00, 00, 00, 00, 00, 00, 00);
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
            ASCOM.Helper.Profile X = new ASCOM.Helper.Profile();
            X.DeviceTypeV = "Focuser";
            X.WriteValue(s_csDriverID, "IsTemp", "1");
            if (chkDisable.Checked)
            {
                lblTemp.Text = "";
                return;
            }

            float temp = Conversions.ToSingle("0");
            // NOTE: We don't pass any of these exceptions forwards - this is good!
            try
            {
                string sign;
                bool x = fillbuffer(100, 00, 00, 00, 00, 00, 00, 00, 00, 00);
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
                        sign = "";
                        sign += Strings.Format(temp, "00.0") + "° C";
                    }
                    else
                    {
                        if (RxBuffer.Data[4] != 1)
                            temp *= -1;
                        temp = Convert.ToSingle(temp * 1.8 + 32);
                        if (temp >= 0)
                            sign = "+";
                        sign = "";
                        sign += Strings.Format(temp, "00.0") + "° F";
                    }

                    lblTemp.Text = sign;
                }

                currenttemp = temp;

                System.Threading.Thread.Sleep(500);
                X.WriteValue(s_csDriverID, "IsTemp", "0");
            }
            catch (Exception ex)
            {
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
            var X = new ASCOM.Helper.Profile
            {
                DeviceTypeV = "Focuser"
            };
            bool x;
            if (rdoDegC.Checked == true)
            {
                X.WriteValue(s_csDriverID, "CorF", "C");
                if (DELUXE)
                {
                    x = fillbuffer(54, 00, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
            else
            {
                X.WriteValue(s_csDriverID, "CorF", "F");
                if (DELUXE)
                {
                    x = fillbuffer(54, 01, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
        }

        private void rdoDegF_CheckedChanged(object sender, EventArgs e)
        {
            var X = new ASCOM.Helper.Profile
            {
                DeviceTypeV = "Focuser"
            };
            bool x;
            if (rdoDegF.Checked == true)
            {
                X.WriteValue(s_csDriverID, "CorF", "F");
                if (DELUXE)
                {
                    x = fillbuffer(54, 01, 00, 00, 00, 00, 00, 00, 00, 00);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
            }
            else
            {
                X.WriteValue(s_csDriverID, "CorF", "C");
                if (DELUXE)
                {
                    x = fillbuffer(54, 00, 00, 00, 00, 00, 00, 00, 00, 00);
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
            float bottomline = Conversions.ToSingle("0");
            float xbar = 0F;
            float ybar = 0F;
            float[] x_minus_mnxarray = new float[] { 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F };
            float[] y_minus_mnyarray = new float[] { 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F };
            float[] multarray = new float[] { 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F, 0F };

            n = -1;
            int loopTo = Information.UBound(xvals, 1);
            for (i = 0; i <= loopTo; i++)
            {
                n += 1;
                if (xvals[i] == 0F)
                    break;
                xbar += xvals[i];
            }
            // get averages
            if (xbar == 0F)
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
            int loopTo2 = n;
            for (i = 0; i <= loopTo2; i++)
            {
                if (xvals[i] == 0F)
                    break;
                x_minus_mnxarray[i] = xvals[i] - xbar;
                y_minus_mnyarray[i] = yvals[i] - ybar;
                multarray[i] = x_minus_mnxarray[i] * y_minus_mnyarray[i];
                topline += multarray[i];
                bottomline += x_minus_mnxarray[i] * x_minus_mnxarray[i];
            }
            return topline / bottomline;
        }

        private void btnCalc_Click(object sender, EventArgs e)
        {
            int i;
            ASCOM.Helper.Profile X;
            float slope;
            string strI;
            string strT;
            float[] doubTemps = new float[20];
            float[] doubPos = new float[20];
            X = new ASCOM.Helper.Profile();
            X.DeviceTypeV = "Focuser";

            SaveTempValues();
            i = 1;
            do
            {
                strI = ReadControlArray("txtPos", i);
                strT = ReadControlArray("txtTemp", i);
                if (string.IsNullOrEmpty(strI))
                    // no more entries
                    break;
                if (Information.IsNumeric(strI))
                {
                    if (Conversions.ToInteger(strI) > 0 & Conversions.ToInteger(strI) < 65535)
                    {
                        doubPos[i - 1] = Conversions.ToSingle(strI);
                    }
                    else
                    {
                        MessageBox.Show("All position values must be numeric >0 and <65535.", "LandaTec", MessageBoxButtons.OK);
                    }
                }

                if (Information.IsNumeric(strT))
                {
                    if (Conversions.ToSingle(strT) > -50 & Conversions.ToSingle(strT) < 150)
                    {
                        // Got a decent value so want to keep it
                        doubTemps[i - 1] = Conversions.ToSingle(strT);
                    }
                    else
                    {
                        MessageBox.Show("All temperature values must be numeric > -50 and < 150.", "LandaTec", MessageBoxButtons.OK);
                    }
                }

                i += 1;
            }
            while (i <= 20);
            slope = leastsquares(doubTemps, doubPos);
            txtSlope.Text = Strings.Format(slope, "0.0000");
            if (Information.IsNumeric(txtSlope.Text))
            {
                X.WriteValue(s_csDriverID, "Slope", txtSlope.Text);
            }
            store_slope();
        }

    }
}

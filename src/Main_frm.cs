/*
 * This form drives a USB HID focuser and stores its settings in the ASCOM profile under
 * s_csDriverID. Form1_Load adds any missing profile keys with default values, so later reads in
 * btnConnect_Click and the focus handlers find numeric strings. Every device command goes through
 * the shared BufferOut array in a fixed order: fillbuffer sets the bytes, HidDevice.Write sends
 * them, and emptybuffer zeroes them. btnConnect_Click opens the first matching device, loads the
 * profile into the controls and, on DELUXE units, overwrites those values with values read from
 * the device. The mouse-down handlers build move commands from the profile and the step field.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HIDLibrary;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LandaTec
{
    public partial class main_frm : System.Windows.Forms.Form
    {
		public void OnPlugged(int pHandle)
        {

        }

        public void OnUnplugged(int pHandle)
        {

        }

		/// <summary>
		/// Runs when the form loads and leaves the controls disabled until a connection is made. It
		/// seeds every profile key that btnConnect_Click and the focus handlers later convert with
		/// ToInteger or ToBoolean, so those conversions get valid strings on a first run.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
        {

			// DeviceTypeV is set before any Register, GetValue or WriteValue call, so every key
			// below is read and written under the Focuser device type.
			ASCOM.Helper.Profile driverProfile = new ASCOM.Helper.Profile();
			driverProfile.DeviceTypeV = "Focuser";

			if (!DELUXE) {
				lblDeluxe.Visible = false;
			}

			MenuStrip1.ForeColor = Color.White;
			pb_dv.Visible = true;
			pb_nv.Visible = false;
			isexpanded = false;
			// The controls stay disabled until btnConnect_Click calls EnableFormControls.
			DisableFormControls();

			// Registration runs only on the first load, because later loads find the driver ID
			// already registered.
			if (!driverProfile.IsRegistered(s_csDriverID)) {
				driverProfile.Register(s_csDriverID, s_csDriverDescription);
			}

			// Each block follows the same pattern: GetValue with default "" returns empty when the
			// key is missing or blank, and only then is the default written. Stored values are
			// never overwritten here, so user settings survive a restart. For example, a missing
			// FSpeed becomes "5".
			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "IsMoving", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "IsMoving");
				driverProfile.WriteValue(s_csDriverID, "IsMoving", "0", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "FSpeed", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "FSpeed");
				driverProfile.WriteValue(s_csDriverID, "FSpeed", "5", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "RevDirs", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "RevDirs");
				driverProfile.WriteValue(s_csDriverID, "RevDirs", "0", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Preset1", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Preset1");
				driverProfile.WriteValue(s_csDriverID, "Preset1", "1000", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Preset2", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Preset2");
				driverProfile.WriteValue(s_csDriverID, "Preset2", "2000", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Preset3", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Preset3");
				driverProfile.WriteValue(s_csDriverID, "Preset3", "3000", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Preset4", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Preset4");
				driverProfile.WriteValue(s_csDriverID, "Preset4", "4000", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "LastPos", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "LastPos");
				// LastPos seeds the position shown in txtCurrent on connect when the device does
				// not report one.
				driverProfile.WriteValue(s_csDriverID, "LastPos", "5000", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Slewmode", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Slewmode");
				driverProfile.WriteValue(s_csDriverID, "Slewmode", "0", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Steps", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Steps");
				driverProfile.WriteValue(s_csDriverID, "Steps", "10", "");
			}

			// Slope is the one key shown at load time. A stored numeric value goes into txtSlope
			// at once, and a non-numeric one leaves the text box unchanged.
			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Slope", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Slope");
				driverProfile.WriteValue(s_csDriverID, "Slope", "0", "");
			} else {
				if (Versioned.IsNumeric(driverProfile.GetValue(s_csDriverID, "Slope", ""))) {
					txtSlope.Text = driverProfile.GetValue(s_csDriverID, "Slope", "");
				}
			}

			// btnConnect_Click compares CorF case-sensitively against "C". Any other value,
			// including "c", selects Fahrenheit.
			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "CorF", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "CorF");
				driverProfile.WriteValue(s_csDriverID, "CorF", "C", "");
			}

			// btnConnect_Click treats StepMode "0" as half steps and any other value as full
			// steps. The focus handlers also send this value to the device as a raw byte.
			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "StepMode", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "StepMode");
				driverProfile.WriteValue(s_csDriverID, "StepMode", "1", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "IsTracking", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "IsTracking");
				driverProfile.WriteValue(s_csDriverID, "IsTracking", "0", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Ignore", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Ignore");
				driverProfile.WriteValue(s_csDriverID, "Ignore", "0", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "Disable", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "Disable");
				driverProfile.WriteValue(s_csDriverID, "Disable", "0", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "StepSize", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "StepSize");
				driverProfile.WriteValue(s_csDriverID, "StepSize", "4", "");
			}

			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "IsTemp", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "IsTemp");
				driverProfile.WriteValue(s_csDriverID, "IsTemp", "0", "");
			}

			// IsTemp is reset to "0" on every load whatever was stored. The check above only
			// matters for creating the subkey the first time.
			driverProfile.WriteValue(s_csDriverID, "IsTemp", "0", "");

			// btnConnect_Click reads ASCOMLinked, and a value of "1" makes it ask whether ASCOM
			// holds the device.
			if (string.IsNullOrEmpty(driverProfile.GetValue(s_csDriverID, "ASCOMLinked", ""))) {
				driverProfile.CreateSubKey(s_csDriverID, "ASCOMLinked");
				driverProfile.WriteValue(s_csDriverID, "ASCOMLinked", "0", "");
			}

			// All four debug text boxes are shown or hidden together, according to the debug flag.
			if (debug) {
				txtComp_Debug.Visible = true;
				txtLast_Debug.Visible = true;
				txtCurr_Debug.Visible = true;
				txtMoved_Debug.Visible = true;
			} else {
				txtComp_Debug.Visible = false;
				txtLast_Debug.Visible = false;
				txtCurr_Debug.Visible = false;
				txtMoved_Debug.Visible = false;
			}

			// ReadTempValues runs after the seeding, so every profile key above already exists
			// when it is called.
			ReadTempValues();

		}

		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
			
        }

        /// <summary>
        /// Builds one outgoing report in the shared BufferOut. b1 is the command byte and b2 to b10
        /// are its arguments, which default to zero. Bytes 7 to 10 are written only when DELUXE is
        /// set, so arguments b7 to b10 are dropped on other units. The return value is always true.
        /// </summary>
        private bool fillbuffer(byte b1, byte b2 = 0, byte b3 = 0, byte b4 = 0, byte b5 = 0, byte b6 = 0, byte b7 = 0, byte b8 = 0, byte b9 = 0, byte b10 = 0)
        {
            // Index 0 is always zero, the report ID slot that a HID write sends first. The command
            // therefore starts at index 1.
            BufferOut[0] = 0;
            BufferOut[1] = b1;
            BufferOut[2] = b2;
            BufferOut[3] = b3;
            BufferOut[4] = b4;
            BufferOut[5] = b5;
            BufferOut[6] = b6;

			if (DELUXE)
			{
				BufferOut[7] = b7;
				BufferOut[8] = b8;
				BufferOut[9] = b9;
				BufferOut[10] = b10;
			}

            return true;
        }

        /// <summary>
        /// Zeroes the same span that fillbuffer writes, bytes 0 to 6 plus 7 to 10 on DELUXE units.
        /// Every caller runs it right after HidDevice.Write, so the shared buffer is all zero
        /// between commands.
        /// </summary>
        private void emptybuffer()
        {
            BufferOut[0] = 0;
            BufferOut[1] = 0;
            BufferOut[2] = 0;
            BufferOut[3] = 0;
            BufferOut[4] = 0;
            BufferOut[5] = 0;
            BufferOut[6] = 0;

			if (DELUXE)
			{
				BufferOut[7] = 0;
				BufferOut[8] = 0;
				BufferOut[9] = 0;
				BufferOut[10] = 0;
			}
        }

		/// <summary>
		/// Toggles the connection. The button text works as the state flag: "Connected" means the
		/// next click disconnects. Otherwise the click opens the device, loads the settings,
		/// exchanges the setup commands and finally starts the timers.
		/// </summary>
		private void btnConnect_Click(object sender, EventArgs e)
        {
            HidDeviceData BufferRead;
            int lastpos;
            DialogResult dialogResult;
			ASCOM.Helper.Profile driverProfile;
            int preset1, preset2, preset3, preset4;
            float slopef;

			// Each log entry opens the file in append mode, writes one line and closes it again,
			// so the file is never held open between entries.
			if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter o_sw = new StreamWriter(logfile, true);
                o_sw.WriteLine("Connect Clicked\r\n");
                o_sw.Close();
            }

			driverProfile = new ASCOM.Helper.Profile();
			driverProfile.DeviceTypeV = "Focuser";

			// When the profile says ASCOM is linked, the user's answer decides only whether the
			// controls are enabled. The connect or disconnect step below runs after either answer.
			if (driverProfile.GetValue(s_csDriverID, "ASCOMLinked", "") == "1")
			{
				dialogResult = MessageBox.Show("It looks like ASCOM is connected to the device is this correct?", "CydeVel.2", MessageBoxButtons.YesNo);

				if (dialogResult == DialogResult.Yes)
				{
					MessageBox.Show("Software features remain disabled until ASCOM is disconnected", "CydeVel.2", MessageBoxButtons.OK);
				}
				else {
					EnableFormControls();
					if (Conversions.ToBoolean(loggingenabled))
					{
						StreamWriter o_sw = new StreamWriter(logfile, true);
						o_sw.WriteLine("Connect Success\r\n");
						o_sw.Close();
					}
				}
			}
			else {
				EnableFormControls();
			}

			// btnConnect.Text is set to "Connected" only at the end of a successful connect, so a
			// failed attempt leaves the button text as it was.
			if (btnConnect.Text == "Connected")
            {
                if (Conversions.ToBoolean(loggingenabled))
                {
                    StreamWriter o_sw = new StreamWriter(logfile, true);
                    o_sw.WriteLine("Disconnect Success\r\n");
                    o_sw.Close();
                }
                disconnect();

            }
            else {
                // Finds devices matching this vendor and product ID pair. When several match, only
                // the first is used.
                HidDeviceList = HIDLibrary.HidDevices.Enumerate(0x4D8, 0xF966);
                if (HidDeviceList.Length == 0)
                {
                    // With no device found, the controls are disabled again and the method returns
                    // before any state changes.
                    DisableFormControls();
                    MessageBox.Show("No LandaTec Unit Detected.", "LandaTec v1.2", MessageBoxButtons.OK);
                    return;
                }

                HidDevice = HidDeviceList[0];
                HidDevice.Open();

                // DoEvents keeps the UI responsive while waiting. The loop ends only when
                // IsConnected becomes true.
                do
                {
                    Application.DoEvents();
                } while (HidDevice.IsConnected != true);

                if (DELUXE)
                {
                    // On DELUXE units command 76 is sent, and after a 100 ms pause the reply is
                    // read. Reply byte 2 sets TrackBar1 only when it is between 1 and 10. For
                    // example, 7 moves the bar to 7, while 0 or 11 leaves it unchanged.
                    fillbuffer(76);
                    HidDevice.Write(BufferOut);
                    emptybuffer();

					System.Threading.Thread.Sleep(100);


                    BufferRead = HidDevice.Read();

                    if (BufferRead.Data[2] > 0 & BufferRead.Data[2] < 11)
                    {
                        TrackBar1.Value = BufferRead.Data[2];
                    }
                }
                else {
                    // Other units take the speed from the FSpeed key and show it on both the track
                    // bar and the text box. A non-numeric stored value makes ToInteger throw here.
                    TrackBar1.Value = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "FSpeed", ""));
                    txtFSpeed.Text = Conversions.ToString(Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "FSpeed", "")));
                }

                // Slewmode drives the mode radio buttons; RevDirs drives the swap check box below.
                if (Conversions.ToBoolean(driverProfile.GetValue(s_csDriverID, "Slewmode", "")))
                {
                    // ToBoolean turns the stored "0" into false, which selects continuous mode.
                    // Any non-zero numeric string selects step mode.
                    rdoStep.Checked = true;
                    rdoCont.Checked = false;
                }
                else {
                    rdoCont.Checked = true;
                    rdoStep.Checked = false;
                }


                //    Read presets
                txtP1.Text = driverProfile.GetValue(s_csDriverID, "Preset1", "");
                // On DELUXE units these preset values from the profile are replaced further down
                // if the device answers the preset request.
                txtP2.Text = driverProfile.GetValue(s_csDriverID, "Preset2", "");
                txtP3.Text = driverProfile.GetValue(s_csDriverID, "Preset3", "");
                txtP4.Text = driverProfile.GetValue(s_csDriverID, "Preset4", "");


                if (Conversions.ToBoolean(driverProfile.GetValue(s_csDriverID, "RevDirs", "")))
                {
                    chkSwap.Checked = true;
                }
                else {
                    chkSwap.Checked = false;
                }

				// Steps and StepSize are copied as raw strings. The focus handlers check Steps for
				// a number before using it.
				txtSteps.Text = driverProfile.GetValue(s_csDriverID, "Steps", "");
                txtSize.Text = driverProfile.GetValue(s_csDriverID, "StepSize", "");
                if (Operators.CompareString(driverProfile.GetValue(s_csDriverID, "CorF", ""), "C", false) == 0)
                {
                    rdoDegC.Checked = true;
                    rdoDegF.Checked = false;
                }
                else {
                    rdoDegC.Checked = false;
                    rdoDegF.Checked = true;
                }

                if (Operators.CompareString(driverProfile.GetValue(s_csDriverID, "StepMode", ""), "0", false) == 0)
                {
                    rdoHalf.Checked = true;
                    rdoFull.Checked = false;
                }
                else {
                    rdoHalf.Checked = false;
                    rdoFull.Checked = true;
                }

                // The temperature timer is stopped during the setup exchange and started again
                // only after the button text changes.
                tmrTemp.Enabled = false;

                // disable temp comp
                if (Operators.CompareString(driverProfile.GetValue(s_csDriverID, "Ignore", ""), "0", false) == 0)
                {
                    // The Ignore setting is passed to the device as command 56. Its second byte is
                    // 0 when the setting is "0" and 1 otherwise. No reply is read for either form.
                    chkIgnore.Checked = false;
                    fillbuffer(56);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }
                else {
                    chkIgnore.Checked = true;
                    fillbuffer(56, 1);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }


                //    Read disable pcontrol
                if (Operators.CompareString(driverProfile.GetValue(s_csDriverID, "Disable", ""), "0", false) == 0)
                {
                    chkDisable.Checked = false;
                }
                else {
                    chkDisable.Checked = true;
                }


                // read firmware version
                fillbuffer(198);
                HidDevice.Write(BufferOut);
                emptybuffer();

                // Reply bytes 1 to 3 fill the three firmware labels in order.
                BufferRead = HidDevice.Read();
                lblFirm1.Text = BufferRead.Data[1].ToString();
                lblFirm2.Text = BufferRead.Data[2].ToString();
                lblFirm3.Text = BufferRead.Data[3].ToString();

                if (DELUXE)
                {
                    // On DELUXE units command 201 is sent with no reply read.
                    fillbuffer(201);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                }


                // A 500 ms pause comes before the preset request.
                System.Threading.Thread.Sleep(500);

                if (DELUXE)
                {
                    // get presets
                    fillbuffer(52);
                    HidDevice.Write(BufferOut);
                    emptybuffer();
                    BufferRead = HidDevice.Read();
                    // A reply counts only when byte 1 equals 0x21, and otherwise the profile
                    // presets stay. Each preset is a high byte followed by a low byte. For
                    // example, 0x03 and 0xE8 give 3*256+232 = 1000, and the largest possible value
                    // is 65535.
                    if (BufferRead.Data[1] == 0x21)
                    {
                        preset1 = BufferRead.Data[2] * 256 + BufferRead.Data[3];
                        preset2 = BufferRead.Data[4] * 256 + BufferRead.Data[5];
                        preset3 = BufferRead.Data[6] * 256 + BufferRead.Data[7];
                        preset4 = BufferRead.Data[8] * 256 + BufferRead.Data[9];
                        txtP1.Text = preset1.ToString();
                        txtP2.Text = preset2.ToString();
                        txtP3.Text = preset3.ToString();
                        txtP4.Text = preset4.ToString();
                    }
                }

                if (DELUXE)
                {
                    // read current
                    fillbuffer(68);
                    HidDevice.Write(BufferOut);
                    emptybuffer();

					System.Threading.Thread.Sleep(100);


                    BufferRead = HidDevice.Read();
                    if (BufferRead.Data[1] == 0x21)
                    {
                        // The position decodes the same way as a preset. It goes into LastPos,
                        // which is why txtCurrent, read from the profile further down, shows the
                        // device's value whenever the reply is valid.
                        lastpos = BufferRead.Data[2] * 256 + BufferRead.Data[3];
                        driverProfile.WriteValue(s_csDriverID, "LastPos", lastpos.ToString(), "");
                    }
                }

                if (DELUXE)
                {
                    // read slope
                    fillbuffer(62);
                    HidDevice.Write(BufferOut);
                    emptybuffer();

					System.Threading.Thread.Sleep(100);


                    BufferRead = HidDevice.Read();
                    if (BufferRead.Data[1] == 0x21)
                    {
                        // Byte 2 holds ten times the slope's size, and byte 3 gives its sign, with
                        // 0 meaning negative. For example, 25 then 0 gives -2.5, and 25 then 1
                        // gives 2.5. The size can reach 25.5.
                        slopef = (float)(BufferRead.Data[2] / 10d);
                        if (BufferRead.Data[3] == 0)
                        {
                            slopef *= -1;
                        }

                        driverProfile.WriteValue(s_csDriverID, "Slope", slopef.ToString(), "");
                    }
                }

                // Both text boxes are read back from the profile, so they show the device's values
                // on DELUXE units and the stored values on other units.
                txtCurrent.Text = driverProfile.GetValue(s_csDriverID, "LastPos", "");
                txtSlope.Text = driverProfile.GetValue(s_csDriverID, "Slope", "");

                // Both tracking check boxes are cleared on every connect. The focus handlers read
                // chkTrack when deciding whether to update the shown position.
                chkTrack1.Checked = false;
                chkTrack.Checked = false;
                // The button text becomes the connected flag, and only then are the periodic
                // timers started.
                btnConnect.Text = "Connected";
                tmrTemp.Enabled = true;
                tmrCurrent.Enabled = true;
            }
		}

        /// <summary>
        /// Handles a focus-in press. It reads the speed, direction and step mode from the profile
        /// each time. Continuous mode sends command 106 with those three bytes. Step mode sends
        /// command 104 with a two-byte step count, reads the reply, and lowers the shown position
        /// by the step count.
        /// </summary>
        private void Focus_In_MouseDown(object sender, MouseEventArgs e)
        {
            ASCOM.Helper.Profile driverProfile;
            int direction, speed, steps, steps_lsb, steps_msb, stepmode;

			if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter o_sw = new StreamWriter(logfile, true);
                {
                    o_sw.WriteLine("F IN MOUSE DN\r\n");
                    o_sw.Close();
                }
            }

            driverProfile = new ASCOM.Helper.Profile();
            driverProfile.DeviceTypeV = "Focuser";

            // These conversions depend on the numeric defaults seeded in Form1_Load, and a
            // non-numeric stored value throws.
            speed = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "FSpeed", ""));
            direction = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "RevDirs", ""));
            stepmode = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "StepMode", ""));

            if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter o_sw = new StreamWriter(logfile, true);
                {
                    o_sw.WriteLine("FINSMA " + stepmode.ToString() + "\r\n");
                    o_sw.Close();
                }
            }

            if (rdoCont.Checked)
            {
                // All three timers are stopped before the move command is written.
                tmrTemp.Enabled = false;
                tmrCurrent.Enabled = false;
                tmrSample.Enabled = false;
                // Inside checked, a speed, direction or step mode outside 0 to 255 throws
                // OverflowException instead of wrapping into a byte.
                checked
                {
                    fillbuffer(106, (byte)speed, (byte)direction, (byte)stepmode);
                }
                {
                    if (Conversions.ToBoolean(loggingenabled))
                    {
                        StreamWriter o_sw = new StreamWriter(logfile, true);
                        {
                            o_sw.WriteLine("C106 " + speed.ToString() + " " + direction.ToString() + " " + stepmode.ToString() + "\r\n");
                            o_sw.Close();
                        }
                    }
                }
                // Continuous mode reads no reply here and leaves the timers disabled when the
                // handler returns.
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            else {
    			tmrTemp.Enabled = false;
                tmrCurrent.Enabled = false;
                tmrSample.Enabled = false;
                // Non-numeric text in the Steps field is skipped without a message, and the timers
                // are then restarted.
                if (Versioned.IsNumeric(txtSteps.Text))
                {
                    steps = Conversions.ToInteger(txtSteps.Text);
                    // Limiting the count to 1 to 999 keeps the high byte between 0 and 3.
                    if (steps < 1 | steps > 999)
                    {
                        MessageBox.Show("Please enter a value between 1 and 999 in the Steps input field.", "LandaTec", MessageBoxButtons.OK);
                    }
                    else {
                        // The count splits into a high byte and a low byte. For example, 300 gives
                        // 300/256 = 1 and 300-256 = 44, and 999 gives 3 and 231. Counts under 256
                        // get a high byte of 0 and the count itself as the low byte.
                        steps_msb = steps / 256;
                        steps_lsb = Math.Abs(checked(steps - 256 * steps_msb));
                        if (steps < 256)
                        {
                            steps_msb = 0;
                            steps_lsb = steps;
                        }

                        checked
                        {
                            fillbuffer(104, (byte)steps_msb, (byte)steps_lsb, (byte)speed, (byte)direction, (byte)stepmode);
                        }
                        {
                            if (Conversions.ToBoolean(loggingenabled))
                            {
                                StreamWriter o_sw = new StreamWriter(logfile, true);
                                {
                                    o_sw.WriteLine("C104 " + steps_msb.ToString() + " " + steps_lsb.ToString() + " " + speed.ToString() + " " + direction.ToString() + " " + stepmode.ToString() + "\r\n");
                                    o_sw.Close();
                                }
                            }
                        }
                        HidDevice.Write(BufferOut);
                        emptybuffer();

                        //    This command always comes with a response
                        HidDevice.Read();

                        // keep track of movement if protection controls are turned off
                        if (!(chkIgnore.Checked & chkTrack.Checked))
                        {
                            // Conversion.Val reads the leading number of the text, so text that is
                            // not a number counts as 0. Focusing in subtracts, so 5000 with 10
                            // steps shows 4990, and the result can go below zero.
                            txtCurrent.Text = Conversions.ToString(Conversion.Val(txtCurrent.Text) - steps);
                            if (Versioned.IsNumeric(txtCurrent.Text))
                            {
                                // Only a numeric result is saved to LastPos and sent on through
                                // send_lastpos.
                                driverProfile.WriteValue(s_csDriverID, "LastPos", txtCurrent.Text, "");
                                send_lastpos(Conversions.ToInteger(txtCurrent.Text));
                            }
                        }
                    }
                }
                // The timers restart in step mode on every path, including after the range
                // message.
                tmrTemp.Enabled = true;
                tmrCurrent.Enabled = true;
            }

        }

        /// <summary>
        /// Mirrors Focus_In_MouseDown, using command 108 for continuous moves and command 102 for
        /// step moves. In step mode it adds the step count to the shown position instead of
        /// subtracting it.
        /// </summary>
        private void Focus_Out_MouseDown(object sender, MouseEventArgs e)
        {
            ASCOM.Helper.Profile driverProfile = new ASCOM.Helper.Profile();
            int direction, speed, steps, steps_lsb, steps_msb, stepmode;

			if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter o_sw = new StreamWriter(logfile, true);
                {
                    o_sw.WriteLine("F OUT MOUSE DN\r\n");
                    o_sw.Close();
                }
            }

            // The device type is set after the log line but before the first GetValue, so the
            // reads below still use the Focuser branch.
            driverProfile.DeviceTypeV = "Focuser";

            speed = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "FSpeed", ""));
            direction = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "RevDirs", ""));
            stepmode = Conversions.ToInteger(driverProfile.GetValue(s_csDriverID, "StepMode", ""));

            if (Conversions.ToBoolean(loggingenabled))
            {
                StreamWriter o_sw = new StreamWriter(logfile, true);
                {
                    o_sw.WriteLine("FOUTSMA " + stepmode.ToString() + "\r\n");
                    o_sw.Close();
                }
            }

            if (rdoCont.Checked)
            {
                tmrTemp.Enabled = false;
                tmrCurrent.Enabled = false;
                tmrSample.Enabled = false;
                checked
                {
                    // As in the focus-in handler, the checked casts throw on values outside the
                    // byte range, and continuous mode leaves the timers stopped.
                    fillbuffer(108, (byte)speed, (byte)direction, (byte)stepmode);
                }
                {
                    if (Conversions.ToBoolean(loggingenabled))
                    {
                        StreamWriter o_sw = new StreamWriter(logfile, true);
                        {
                            o_sw.WriteLine("C108 " + speed.ToString() + " " + direction.ToString() + " " + stepmode.ToString() + "\r\n");
                            o_sw.Close();
                        }
                    }
                }
                HidDevice.Write(BufferOut);
                emptybuffer();
            }
            else {
                tmrTemp.Enabled = false;
                tmrCurrent.Enabled = false;
                tmrSample.Enabled = false;
                if (Versioned.IsNumeric(txtSteps.Text))
                {
                    steps = Conversions.ToInteger(txtSteps.Text);
                    if (steps < 1 | steps > 999)
                    {
                        MessageBox.Show("Please enter a value between 1 and 999 in the Steps input field.", "LandaTec", MessageBoxButtons.OK);
                    }
                    else {
                        // The count is split as in the focus-in handler. For example, 513 gives a
                        // high byte of 2 and a low byte of 1.
                        steps_msb = steps / 256;
                        steps_lsb = Math.Abs(checked(steps - 256 * steps_msb));
                        if (steps < 256)
                        {
                            steps_msb = 0;
                            steps_lsb = steps;
                        }

                        checked
                        {
                            fillbuffer(102, (byte)steps_msb, (byte)steps_lsb, (byte)speed, (byte)direction, (byte)stepmode);
                        }
                        {
                            if (Conversions.ToBoolean(loggingenabled))
                            {
                                StreamWriter o_sw = new StreamWriter(logfile, true);
                                {
                                    o_sw.WriteLine("C102 " + steps_msb.ToString() + " " + steps_lsb.ToString() + " " + speed.ToString() + " " + direction.ToString() + " " + stepmode.ToString() + "\r\n");
                                    o_sw.Close();
                                }
                            }
                        }
                        HidDevice.Write(BufferOut);
                        emptybuffer();

                        //    This command always comes with a response
                        HidDevice.Read();

                        // keep track of movement if protection controls are turned off
                        if (!(chkIgnore.Checked & chkTrack.Checked))
                        {
                            // Focusing out adds the steps, so 5000 with 10 steps shows 5010. Text
                            // that is not a number again counts as 0.
                            txtCurrent.Text = Conversions.ToString(Conversion.Val(txtCurrent.Text) + steps);
                            if (Versioned.IsNumeric(txtCurrent.Text))
                            {
                                driverProfile.WriteValue(s_csDriverID, "LastPos", txtCurrent.Text, "");
                                send_lastpos(Conversions.ToInteger(txtCurrent.Text));
                            }
                        }
                    }
                }
                // The timers are restarted after every step-mode path, as in the focus-in handler.
                tmrTemp.Enabled = true;
                tmrCurrent.Enabled = true;
            }

        }
	}
}

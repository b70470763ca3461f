// Stand-in for the focuser unit behind the HID library: it keeps the unit's state and answers
// the commands of the unit's protocol (byte 0 of a report is the report id, byte 1 the command).
// It does not model the motor, the temperature compensation or the USB timing. Its temperature is
// a fixed room temperature, or the degrees Celsius in the environment variable HID_SIM_TEMP.
using System;
using System.Globalization;

namespace HIDLibrary
{
    public class FocuserUnit
    {
        public const int VendorId = 0x4D8, ProductId = 0xF966;
        public const int ReportLength = 65;

        public int Speed = 5;
        public int Position = 5000;
        public int[] Presets = { 1000, 2000, 3000, 4000 };
        public int SlopeTenths;
        public bool SlopePositive = true;
        public bool Reverse, Tracking, Ignore, Fahrenheit;
        // Set by the host's hello (201), cleared by its goodbye (202).
        public bool Connected;
        // +1 running out, -1 running in, 0 stopped.
        public int Running;
        public byte[] Firmware = { 1, 2, 0 };

        private byte[] reply;

        public void Receive(byte[] report)
        {
            switch (report[1])
            {
                case 201: Connected = true; break;
                case 202: Connected = false; break;
                case 74: Speed = report[2]; break;
                case 76: Reply()[2] = (byte)Speed; break;
                case 198: Array.Copy(Firmware, 0, Reply(), 1, 3); break;
                case 50:
                    for (int i = 0; i < 4; i++)
                    {
                        Presets[i] = report[2 + 2 * i] * 256 + report[3 + 2 * i];
                    }
                    break;
                case 52:
                    byte[] presets = Reply(0x21);
                    for (int i = 0; i < 4; i++)
                    {
                        presets[2 + 2 * i] = (byte)(Presets[i] / 256);
                        presets[3 + 2 * i] = (byte)(Presets[i] % 256);
                    }
                    break;
                case 66: Position = report[2] * 256 + report[3]; break;
                case 68: ReplyPosition(); break;
                case 64: SlopeTenths = report[2]; SlopePositive = report[3] == 1; break;
                case 62:
                    byte[] slope = Reply(0x21);
                    slope[2] = (byte)SlopeTenths;
                    slope[3] = (byte)(SlopePositive ? 1 : 0);
                    break;
                case 100:
                    int hundredths = (int)Math.Round(Temperature() * 100);
                    byte[] temp = Reply();
                    temp[2] = (byte)(Math.Abs(hundredths) / 256);
                    temp[3] = (byte)(Math.Abs(hundredths) % 256);
                    temp[4] = (byte)(hundredths >= 0 ? 1 : 0);
                    temp[5] = 34;
                    break;
                case 102: Step(report[2] * 256 + report[3]); break;
                case 104: Step(-(report[2] * 256 + report[3])); break;
                case 108: Running = 1; break;
                case 106: Running = -1; break;
                case 79:
                case 81: Running = 0; break;
                case 54: Fahrenheit = report[2] == 1; break;
                case 56: Ignore = report[2] == 1; break;
                case 58: Tracking = report[2] == 1; break;
                case 60: Reverse = report[2] == 1; break;
            }
        }

        // The reply to the last command that has one, once; zeros when none is pending.
        public byte[] TakeReply()
        {
            byte[] data = reply ?? new byte[ReportLength];
            reply = null;
            return data;
        }

        private byte[] Reply(byte first = 0)
        {
            reply = new byte[ReportLength];
            reply[1] = first;
            return reply;
        }

        private void ReplyPosition()
        {
            byte[] position = Reply(0x21);
            position[2] = (byte)(Position / 256);
            position[3] = (byte)(Position % 256);
        }

        private void Step(int steps)
        {
            Position = Math.Max(0, Math.Min(65535, Position + steps));
            ReplyPosition();
        }

        private static double Temperature()
        {
            string set = Environment.GetEnvironmentVariable("HID_SIM_TEMP");
            return string.IsNullOrEmpty(set) ? 20.0 : double.Parse(set, CultureInfo.InvariantCulture);
        }
    }
}

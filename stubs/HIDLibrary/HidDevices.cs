// Stand-in for the USB HID library (HIDLibrary) that finds and talks to the focuser unit: the
// real one needs Windows. One simulated unit (FocuserUnit.cs) is attached, unless the environment
// variable HID_SIM_UNPLUGGED is 1; each report written goes to it, and Read returns its reply.
using System;

namespace HIDLibrary
{
    public static class HidDevices
    {
        public static FocuserUnit Unit = new FocuserUnit();

        public static HidDevice[] Enumerate(int vendorId, int productId)
        {
            if (vendorId != FocuserUnit.VendorId || productId != FocuserUnit.ProductId || Environment.GetEnvironmentVariable("HID_SIM_UNPLUGGED") == "1")
            {
                return new HidDevice[0];
            }
            return new[] { new HidDevice(Unit) };
        }
    }

    public class HidDevice
    {
        private readonly FocuserUnit unit;

        public HidDevice(FocuserUnit unit)
        {
            this.unit = unit;
        }

        public bool IsConnected { get; private set; }

        public void Open()
        {
            IsConnected = true;
        }

        public bool Write(byte[] report)
        {
            unit.Receive(report);
            return true;
        }

        public HidDeviceData Read()
        {
            return new HidDeviceData(unit.TakeReply());
        }
    }

    public class HidDeviceData
    {
        public HidDeviceData(byte[] data)
        {
            Data = data;
        }

        public byte[] Data { get; private set; }
    }
}

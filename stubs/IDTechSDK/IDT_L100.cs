// Stand-in for the vendor SDK library (IDTechSDK): the L100's entry points. The L100 itself is the
// in-process stand-in in L100Pad.cs: always present on USB, and on serial at the COM port that the
// environment variable L100_COM_PORT names (1 when unset).
using System;

namespace IDTechSDK
{
    public class IDT_L100 : IDT_Device
    {
        private IDT_L100() { }

        public static bool useUSB()
        {
            return open(DEVICE_INTERFACE_Types.INTERFACE_USB, true);
        }

        public static bool useSerialPort(int port)
        {
            int l100Port;
            if (!int.TryParse(Environment.GetEnvironmentVariable("L100_COM_PORT"), out l100Port))
                l100Port = 1;
            return open(DEVICE_INTERFACE_Types.IDTECH_DEVICE_SERIAL_CONNECTION, port == l100Port);
        }

        /// <summary>
        /// The stand-in answers at any baud rate.
        /// </summary>
        public static bool useSerialPort(int port, int baud)
        {
            return useSerialPort(port);
        }

        public static bool closeSerialPort()
        {
            close(DEVICE_INTERFACE_Types.IDTECH_DEVICE_SERIAL_CONNECTION);
            return true;
        }

        public static bool closeUSB()
        {
            close(DEVICE_INTERFACE_Types.INTERFACE_USB);
            return true;
        }

        private static bool open(DEVICE_INTERFACE_Types link, bool found)
        {
            l100Callback(DeviceState.Connecting, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
            if (!found)
            {
                l100Callback(DeviceState.ConnectionFailed, null, RETURN_CODE.RETURN_CODE_ERR_DISCONNECT);
                return false;
            }
            l100Link = link;
            l100Callback(DeviceState.Connected, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
            return true;
        }

        private static void close(DEVICE_INTERFACE_Types link)
        {
            if (l100Link != link)
                return;
            l100Link = DEVICE_INTERFACE_Types.NOTSET;
            l100Callback(DeviceState.Disconnected, null, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
        }
    }
}

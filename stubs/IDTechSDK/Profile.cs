// Stand-in for the vendor SDK library (IDTechSDK): the lookup of a device's comm object and name.
namespace IDTechSDK
{
    public static class Profile
    {
        /// <summary>
        /// The comm object of the interface that the L100 was opened on; null for any other device
        /// or interface.
        /// </summary>
        public static IDTechComm getComm(IDT_DEVICE_Types type, DEVICE_INTERFACE_Types connection)
        {
            if (type != IDT_DEVICE_Types.IDT_DEVICE_L100 || connection == DEVICE_INTERFACE_Types.NOTSET || connection != IDT_Device.l100Link)
                return null;
            return new IDTechComm(connection);
        }

        public static IDTechComm getComm(IDT_DEVICE_Types type, DEVICE_INTERFACE_Types connection, string name)
        {
            return getComm(type, connection);
        }

        /// <summary>
        /// The device's name, then its interface where one is given, for example "L100 Serial".
        /// </summary>
        public static string IDT_DEVICE_String(IDT_DEVICE_Types type, DEVICE_INTERFACE_Types connection, string name)
        {
            string text = type.ToString().Replace("IDT_DEVICE_", "");
            if (connection == DEVICE_INTERFACE_Types.IDTECH_DEVICE_SERIAL_CONNECTION)
                text += " Serial";
            else if (connection != DEVICE_INTERFACE_Types.NOTSET)
                text += " " + connection;
            return name.Length > 0 ? text + " " + name : text;
        }
    }

    public class IDTechComm
    {
        private readonly DEVICE_INTERFACE_Types connection;

        internal IDTechComm(DEVICE_INTERFACE_Types connection)
        {
            this.connection = connection;
        }

        public DEVICE_INTERFACE_Types getDeviceConnection()
        {
            return connection;
        }

        public DEVICE_PROTOCOL_Types getDeviceProtocol()
        {
            return IDT_Device._protocolType;
        }

        /// <summary>
        /// An EMV notification of a magic-packet reader (0x61 at byte 10): the bytes after that
        /// mark are the reader's LCD messages, which go to the callback.
        /// </summary>
        public void parserEMVCallback(byte[] frame)
        {
            EMV_Callback emvCallback = new EMV_Callback();
            emvCallback.lcd_messages = Common.subBytes(frame, 11, frame.Length - 11);
            IDT_Device.sendCallback(DeviceState.EMV_Callback, frame, null, emvCallback, RETURN_CODE.RETURN_CODE_DO_SUCCESS);
        }
    }
}

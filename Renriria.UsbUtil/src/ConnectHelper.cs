/*
 * Tracks whether a USB link and a supported processor device are present by polling over a
 * PipeServer once a second and interpreting its replies. A WinForms timer sends a connection query
 * until a reply reports connected, then a device query until a known device type comes back, then
 * keeps re-sending the connection query to notice a disconnect. Replies arrive through the pipe's
 * PacketReceived event, so Connected, Device and StatusChanged are updated on the pipe's read
 * thread, not on the timer's UI thread.
 */
using System;
using System.Windows.Forms;

namespace Renriria.UsbUtil
{
    public enum DeviceType : byte
    {
        Invalid = 0,
        KS600Plus = 5,
        KS601Plus = 6,
    }

    public class ConnectHelper
    {
        /// <summary>
        /// Only packets carrying this tag are handled, and every query sent from here uses it.
        /// </summary>
        const byte TAG = 1;
        const byte CONNECT = 1;

        const int INTERVAL = 1000;

        public event Action StatusChanged;

        public PipeServer Pipe { get { return pipe; } }
        public bool Connected { get; private set; }
        public DeviceType Device { get; private set; }
        /// <summary>
        /// True only once both a connection reply and a recognised device reply have arrived.
        /// </summary>
        public bool IsProcessorConnected { get { return Connected && (Device != DeviceType.Invalid); } }

        PipeServer pipe;
        Timer timer;

        public ConnectHelper(PipeServer pipeServer)
        {
            Connected = false;
            Device = DeviceType.Invalid;

            pipe = pipeServer;
            pipe.PacketReceived += HandlePacket;

            timer = new Timer();
            timer.Interval = INTERVAL;
            timer.Tick += new EventHandler(OnTimerTick);
            // The WinForms Timer ticks on the thread's message loop, so polling needs a running UI
            // message pump.
            timer.Start();
        }

        private void OnTimerTick(object o, EventArgs e)
        {
            if (Connected == false)
            {
                QueryConnect();
                return;
            }

            if (Device == DeviceType.Invalid)
            {
                QueryDevice();
                return;
            }

            // Once the device is known, polling falls back to the connection query so that a later
            // zero reply resets both properties.
            QueryConnect();
        }

        private void HandlePacket(PipePacket packet)
        {
            if (packet.tag != TAG) return;
            switch (packet.type)
            {
                case (byte)PacketType.ConnectInfo:
                    if (packet.data == null || packet.data.Length < 1) break;
                    if (packet.data[0] == 0)
                    {
                        UpdateConnected(false);
                        // Losing the link also forgets the device, so the next connection forces a
                        // fresh device query.
                        UpdateDevice(DeviceType.Invalid);
                    }
                    else
                    {
                        UpdateConnected(true);
                    }
                    break;
                case (byte)PacketType.Processor:
                    if (packet.data == null || packet.data.Length < 4) break;
                    // Accepts only replies framed like GenProcessorCommandPacket output with
                    // command byte 0x01, the one QueryDevice sends; byte 3 carries the device
                    // code, e.g. 5 becomes KS600Plus, while 7 is undefined and becomes Invalid.
                    if ((packet.data[0] == 0xE9) && (packet.data[2] == 0x01))
                    {
                        DeviceType deviceType;
                        if (TryParseEnum(packet.data[3], out deviceType) == false)
                        {
                            deviceType = DeviceType.Invalid;
                        }
                        UpdateDevice(deviceType);
                    }
                    break;
            }
        }

        private void QueryConnect()
        {
            PacketType type = PacketType.ConnectInfo;
            // Same value as TAG, so the reply passes the tag check in HandlePacket.
            byte tag = 1;
            PipePacket packet = GenPacket(type, tag, new byte[1]);
            pipe.SendPacket(packet);
        }

        private void QueryDevice()
        {
            PipePacket packet = GenProcessorCommandPacket(TAG, 0x00, 0x01, 0x00, 0x00);
            pipe.SendPacket(packet);
        }

        private void UpdateConnected(bool connected)
        {
            if (Connected != connected)
            {
                Connected = connected;
                if (StatusChanged != null) StatusChanged();
                // Asks for the device at once on the transition to connected instead of waiting
                // for the next tick.
                if (Connected == true) QueryDevice();
            }
        }

        private void UpdateDevice(DeviceType device)
        {
            // Unlike UpdateConnected, this raises StatusChanged on every call, even when the
            // device is unchanged.
            Device = device;
            if (StatusChanged != null) StatusChanged();
        }

        public static bool TryParseEnum<T>(object enumValue, out T retVal)
        {
            // Enum.IsDefined throws if enumValue's type differs from the enum's underlying type,
            // so for DeviceType the value must be a byte, as packet.data[3] is.
            if (Enum.IsDefined(typeof(T), enumValue) == false)
            {
                retVal = default(T);
                return false;
            }
            retVal = (T)Enum.ToObject(typeof(T), enumValue);
            return true;
        }

        public static PipePacket GenPacket(PacketType type, byte tag, byte[] data)
        {
            PipePacket packet = new PipePacket();
            packet.type = (byte)type;
            packet.tag = tag;
            // data must not be null; len is taken from its length and written little-endian by
            // PipeServer.SendPacket.
            packet.len = (ushort)data.Length;
            packet.data = data;
            return packet;
        }

        public static PipePacket GenProcessorCommandPacket(byte tag, byte deviceId, byte cmd, byte data0, byte data1)
        {
            byte[] command = new byte[8];
            command[0] = 0xE9;
            command[1] = deviceId;
            command[2] = cmd;
            command[3] = data0;
            command[4] = data1;
            // The checksum covers bytes 0 to 4; for QueryDevice that is 0xE9+0x00+0x01+0x00+0x00 =
            // 0xEA.
            command[5] = CalcSum(command, 0, 4);
            // Carriage return and line feed close the 8-byte command.
            command[6] = 13;
            command[7] = 10;
            PipePacket packet = GenPacket(PacketType.Processor, tag, command);
            return packet;
        }

        public static byte CalcSum(byte[] data, int start, int end)
        {
            byte sum = 0;
            // end is inclusive, so (0, 4) sums five bytes.
            for (int i = start; i <= end; i++)
            {
                // Byte addition wraps modulo 256, e.g. 0xE9 + 0x20 gives 0x09.
                sum += data[i];
            }
            return sum;
        }
    }
}

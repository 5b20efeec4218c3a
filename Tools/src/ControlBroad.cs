/*
 * Drives a board over a serial port with fixed request frames: two relays, a beeper, a reset of
 * all outputs, and a power status read. The settings are held in fields and applied by OpenComm,
 * which closes and reopens the port on each public call. Each private frame sender writes its
 * frame, waits 50 ms, reads any reply into a local array it then discards, and closes the port.
 * Only GetSystemPower looks at a reply.
 */
using System;
using System.IO.Ports;
namespace Tools
{
    public class ControlBroad
    {
        private string _portName;
        private int _baudrate;
        private int _databit;
        private Handshake _handshake;
        /// <summary>
        /// The only setting with a set starting value; the others start at 0, null or the first
        /// enum value. OpenComm applies them as they are, so it throws until PortName, Baudrate and
        /// Databit hold valid values.
        /// </summary>
        private StopBits _stopbits = StopBits.One;
        private Parity _parity;
        /// <summary>
        /// Created on the first OpenComm and reused; each frame sender closes it again, so no
        /// method relies on it staying open between calls.
        /// </summary>
        private SerialPort _port;

        public int Baudrate
        {
            set { _baudrate = value; }
            get { return _baudrate; }
        }

        public int Databit
        {
            set { _databit = value; }
            get { return _databit; }
        }

        public Handshake Handshake
        {
            set { _handshake = value; }
            get { return _handshake; }
        }
        
        public StopBits Stopbits
        {
            set { _stopbits = value; }
            get { return _stopbits; }
        }

        public Parity Parity
        {
            set { _parity = value; }
            get { return _parity; }
        }

        public string PortName
        {
            set { _portName = value; }
            get { return _portName; }
        }

        /// <summary>
        /// 测试设备 决电、声光报警
        /// </summary>
        public void Test_Board()
        {

            // Switches relay A, the beeper and relay B on, waits 500 ms, then switches them off.
            // Each Ctrl call reopens the port itself, and OpenComm throws instead of returning
            // false, so these checks never skip a block. RelayClose runs right before
            // RelayCtrlA(false), which sends the same relay A frame again.
            if (OpenComm() == true)
            {
                 RelayCtrlA(true);
                 BeepCtrl(true);
                 RelayCtrlB(true);
                 
            }
            System.Threading.Thread.Sleep(500);
            if (OpenComm() == true)
            {
                RelayClose();
                BeepCtrl(false);
                RelayCtrlA(false);
                RelayCtrlB(false);
            }

        }
        /// <summary>
        /// 继电器控制B 断电0 上电1 细线对应DB4接口
        /// </summary>
        /// <param name="ctr"></param>
        public void RelayCtrlB(bool ctr)
        {
            // Reopens the port and sends one frame; true selects the open frame, false the close
            // frame, and the sender closes the port afterwards.
            if (OpenComm() == true)
            {
                if (ctr == true)
                {
                    RelayBOpen();
                }
                else
                {
                    RelayBClose();
                }
            }
        }
        /// <summary>
        /// 继电器控制A 断电0 上电1 细线对应DB3接口 
        /// </summary>
        /// <param name="ctr"></param>
        public void RelayCtrlA(bool ctr)
        {
            // Same pattern for relay A; its frames differ from relay B's in byte 3 and in the last
            // two bytes.
            if (OpenComm() == true)
            {
                if (ctr == true)
                {
                    RelayOpen();
                }
                else
                {
                    RelayClose();
                }
            }

        }
        /// <summary>
        /// 声光报警控制 1 开启 0 关闭
        /// </summary>
        /// <param name="ctr">true 开启 false 关闭</param>
        public void BeepCtrl(bool ctr)
        {
            // Same pattern with the beeper frames, which carry 3 in byte 3.
            if (OpenComm() == true)
            {
                if (ctr == true)
                {
                    StartBeep();
                }
                else
                {
                    StopBeep();
                }
            }

        }
        /// <summary>
        /// 读取设备电源是否正常 0无电 1正常
        /// </summary>
        public bool GetSystemPower
        {
            // Every read is a full serial exchange: the port is reopened, a fixed query is sent
            // and a 50 ms wait follows. The value is not cached.
            get
            {
                // Eight bytes are filled and written.
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                if (OpenComm() == true)
                {
                    sendArray[0] = 0x01;
                    sendArray[1] = 0x03;
                    sendArray[2] = 0x00;
                    sendArray[3] = 0x02;
                    sendArray[4] = 0x00;
                    sendArray[5] = 0x01;
                    sendArray[6] = 0x25;
                    sendArray[7] = 0xCA;
                    _port.DiscardInBuffer();
                    _port.DiscardOutBuffer();
                    _port.Write(sendArray, 0, 8);
                    System.Threading.Thread.Sleep(50);
                    // The reply is read only when exactly 7 bytes are waiting after 50 ms; a
                    // slower or longer reply leaves receiveArray all zero for the check.
                    if (_port.BytesToRead == 7)
                        _port.Read(receiveArray, 0, 8);
                    _port.Close();
                    // The port is already closed here. The result is true only when CRC.checkCRC
                    // passes on the 7-byte reply and byte 4 is nonzero.
                    if (CRC.checkCRC(ref receiveArray,7))
                    {
                        return Convert.ToBoolean(receiveArray[4]);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Always closes and reopens, so the latest property values take effect. The name,
        /// baud rate, data bits, handshake, stop bits and parity are applied.
        /// </summary>
        private bool OpenComm()
        {
            // Errors from applying a setting or from Open, such as a name that does not exist or a
            // port held by another process, are rethrown as a plain Exception that carries only
            // the message.
            try
            {
                if (_port == null)
                {
                    _port = new SerialPort();
                }
                if (_port.IsOpen == true)
                {
                    _port.Close();
                }
                _port.PortName = _portName;
                _port.BaudRate = _baudrate;
                _port.DataBits = _databit;
                _port.Handshake = _handshake;
                _port.StopBits = _stopbits;
                _port.Parity = _parity;
                _port.Open();
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 关闭所有控制，报警，继电器状态
        /// </summary>
        public void CloseAll()
        {
            // Sends one 15-byte frame instead of the separate close frames and ignores any reply.
            // The catch also covers OpenComm, so a failed reset, including a bad port setting, is
            // silent.
            try
            {
                byte[] receiveArray = new byte[8];
                byte[] sendArray = new byte[15];
                if (OpenComm() == true)
                {
                    sendArray[0] = 0x01;
                    sendArray[1] = 0x10;
                    sendArray[2] = 0x00;
                    sendArray[3] = 0x03;
                    sendArray[4] = 0x00;
                    sendArray[5] = 0x03;
                    sendArray[6] = 0x06;
                    sendArray[7] = 0x00;
                    sendArray[8] = 0x00;
                    sendArray[9] = 0x00;
                    sendArray[10] = 0x00;
                    sendArray[11] = 0x00;
                    sendArray[12] = 0x00;
                    sendArray[13] = 0x16;
                    sendArray[14] = 0x8F;
                    _port.DiscardInBuffer();
                    _port.DiscardOutBuffer();
                    _port.Write(sendArray, 0, sendArray.Length);
                    System.Threading.Thread.Sleep(50);
                    if (_port.BytesToRead >= 7)
                        _port.Read(receiveArray, 0, 8);
                    _port.Close();
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// 开声光预警对应的DA口
        /// </summary>
        private void StartBeep()
        {
            // Relies on OpenComm having just opened _port; on a closed port Write throws and the
            // empty catch hides it.
            try
            {
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                sendArray[0] = 0x01;
                sendArray[1] = 0x06;
                sendArray[2] = 0x00;
                sendArray[3] = 0x03;
                sendArray[4] = 0x00;
                sendArray[5] = 0x01;
                sendArray[6] = 0xB8;
                sendArray[7] = 0x0A;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Write(sendArray, 0, 8);
                System.Threading.Thread.Sleep(50);
                // A reply of at least 7 bytes is read into a local array that is never inspected.
                if (_port.BytesToRead >= 7)
                    _port.Read(receiveArray, 0, 8);
                _port.Close();

            }
            catch
            {

            }
        }
        /// <summary>
        /// 关声光预警对应的DA口
        /// </summary>
        private void StopBeep()
        {
            // Same frame as StartBeep except byte 5, which is 0 instead of 1, and the last two
            // bytes.
            try
            {
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                sendArray[0] = 0x01;
                sendArray[1] = 0x06;
                sendArray[2] = 0x00;
                sendArray[3] = 0x03;
                sendArray[4] = 0x00;
                sendArray[5] = 0x00;
                 sendArray[6] = 0x79;
                 sendArray[7] = 0xCA;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Write(sendArray, 0, 8);
                System.Threading.Thread.Sleep(50);
                if (_port.BytesToRead >= 7)
                    _port.Read(receiveArray, 0, 8);
                _port.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 继电器B断电 对应的DB口 对应细线接口DB4
        /// </summary>
        private void RelayBClose()
        {
            // Relay B frames carry 5 in byte 3. As in every pair here, byte 5 is 0 in the Close
            // and Stop frames and 1 in the Open and Start frames.
            try
            {
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                sendArray[0] = 0x01;
                sendArray[1] = 0x06;
                sendArray[2] = 0x00;
                sendArray[3] = 0x05;
                sendArray[4] = 0x00;
                sendArray[5] = 0x00;
                 sendArray[6] = 0x99;
                 sendArray[7] = 0xCB;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Write(sendArray, 0, 8);
                System.Threading.Thread.Sleep(50);
                if (_port.BytesToRead >= 7)
                    _port.Read(receiveArray, 0, 8);
                _port.Close();

            }
            catch
            {

            }
        }
        /// <summary>
        /// 继电器B上电 对应的DB口
        /// </summary>
        private void RelayBOpen()
        {
            // Differs from RelayBClose only in byte 5 and the last two bytes.
            try
            {
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                sendArray[0] = 0x01;
                sendArray[1] = 0x06;
                sendArray[2] = 0x00;
                sendArray[3] = 0x05;
                sendArray[4] = 0x00;
                sendArray[5] = 0x01;
                 sendArray[6] = 0x58;
                 sendArray[7] = 0x0B;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Write(sendArray, 0, 8);
                System.Threading.Thread.Sleep(50);
                if (_port.BytesToRead >= 7)
                    _port.Read(receiveArray, 0, 8);
                _port.Close();

            }
            catch
            {

            }
        }
        /// <summary>
        /// 继电器A断电 对应的DA口
        /// </summary>
        private void RelayClose()
        {
            // Relay A frames carry 4 in byte 3; this one has 0 in byte 5.
            try
            {
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                sendArray[0] = 0x01;
                sendArray[1] = 0x06;
                sendArray[2] = 0x00;
                sendArray[3] = 0x04;
                sendArray[4] = 0x00;
                sendArray[5] = 0x00;
                sendArray[6] = 0xC8;
                sendArray[7] = 0x0B;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Write(sendArray, 0, 8);
                System.Threading.Thread.Sleep(50);
                if (_port.BytesToRead >= 7)
                    _port.Read(receiveArray, 0, 8);
                _port.Close();

            }
            catch
            {

            }
        }

        /// <summary>
        /// 继电器A上电 对应的DA口
        /// </summary>
        private void RelayOpen()
        {
            // Matches RelayClose except byte 5, which is 1, and the last two bytes.
            try
            {
                byte[] sendArray = new byte[8];
                byte[] receiveArray = new byte[8];
                sendArray[0] = 0x01;
                sendArray[1] = 0x06;
                sendArray[2] = 0x00;
                sendArray[3] = 0x04;
                sendArray[4] = 0x00;
                sendArray[5] = 0x01;
                sendArray[6] = 0x09;
                sendArray[7] = 0xCB;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
                _port.Write(sendArray, 0, 8);
                System.Threading.Thread.Sleep(50);
                if (_port.BytesToRead >= 7)
                    _port.Read(receiveArray, 0, 8);
                _port.Close();

            }
            catch
            {

            }
        }
    }
}

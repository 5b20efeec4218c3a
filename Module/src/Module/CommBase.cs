/*
 * Holds serial-port settings as plain properties: port name, baud rate, data bits, and handshake,
 * stop bits and parity from System.IO.Ports, plus integer Protocol, AckTime and ComTime values.
 * The constructor starts from port "com1" at 9600 baud, 8 data bits, no parity, one stop bit and
 * no handshake, with Protocol 0 and both times at 50.
 */
using System;
using System.IO.Ports;

namespace Module
{
    [Serializable]
    public class CommBase
    {
        private string _portName;
        public string PortName
        {
            set { this._portName = value; }
            get { return this._portName; }
        }

        private int _baudrate;
        public int Baudrate
        {
            set { this._baudrate = value; }
            get { return this._baudrate; }
        }

        private int _databit;
        /// <summary>
        /// Kept as given with no range check. System.IO.Ports.SerialPort accepts only 5 to 8 data
        /// bits, so a value outside that range is stored here but refused there.
        /// </summary>
        public int DataBit
        {
            set { this._databit = value; }
            get { return this._databit; }
        }

        private Handshake _handshake;
        public Handshake Handshake
        {
            set { this._handshake = value; }
            get { return this._handshake; }
        }

        private StopBits _stopbits;
        public StopBits StopBit
        {
            set { this._stopbits = value; }
            get { return this._stopbits; }
        }

        private Parity _parity;
        public Parity Parity
        {
            set { this._parity = value; }
            get { return this._parity; }
        }

        private int m_protocol;
        public int Protocol
        {
            set { this.m_protocol = value; }
            get { return this.m_protocol; }
        }

        private int m_acktime;
        public int AckTime
        {
            set { this.m_acktime = value; }
            get { return this.m_acktime; }
        }

        private int m_comtime;
        public int ComTime
        {
            set { this.m_comtime = value; }
            get { return this.m_comtime; }
        }

        public CommBase()
        {
            _portName  = "com1";
            _baudrate  = 9600  ;
            _databit   = 8     ;
            _handshake = Handshake.None;
            _stopbits  = StopBits.One;
            _parity    = Parity.None;
            m_protocol = 0;
            m_acktime = 50   ;
            m_comtime = 50   ;
        }
    }
}

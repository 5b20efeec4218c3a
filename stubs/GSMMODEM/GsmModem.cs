// Stand-in for GSMMODEM.GsmModem (GSMMODEM.dll, the SMS modem library). It talks to the modem on
// the named serial port with standard AT commands (3GPP 27.005 text mode). Each command waits for
// the modem's answer; ERROR or no answer in time throws, as the callers' catch blocks expect.
using System;
using System.IO;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace GSMMODEM
{
    public class GsmModem
    {
        private const int CommandTimeout = 3000;
        private const int SendTimeout = 30000;
        private SerialPort port;
        // Mono's SerialPort cannot open a pseudo terminal (setting DTR fails there with "Inappropriate
        // ioctl for device"), so on Unix a port that SerialPort refuses is opened as a non-blocking
        // device file through libc instead (Linux flags O_RDWR | O_NOCTTY | O_NONBLOCK).
        private const int OpenFlags = 0x2 | 0x100 | 0x800;
        private int fd = -1;

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc")]
        private static extern IntPtr read(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>Serial port name, e.g. COM3 or /dev/ttyUSB0.</summary>
        public string ComPort { get; set; }

        public int BaudRate { get; set; } = 9600;

        public bool IsOpen
        {
            get { return (port != null && port.IsOpen) || fd >= 0; }
        }

        /// <summary>Opens the port and checks that a modem answers (echo is turned off).</summary>
        public void Open()
        {
            port = new SerialPort(ComPort, BaudRate);
            try
            {
                port.Open();
            }
            catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                port = null;
                fd = open(ComPort, OpenFlags);
                if (fd < 0) throw new IOException("Cannot open " + ComPort + " (errno " + Marshal.GetLastWin32Error() + ")");
            }
            try
            {
                Command("ATE0\r", "OK", CommandTimeout);
            }
            catch
            {
                Close();
                throw;
            }
        }

        public void Close()
        {
            if (port != null)
            {
                port.Close();
                port = null;
            }
            if (fd >= 0)
            {
                close(fd);
                fd = -1;
            }
        }

        /// <summary>The modem's model (AT+CGMM), shown by the connection test.</summary>
        public string GetMachineNo()
        {
            string answer = Command("AT+CGMM\r", "OK", CommandTimeout);
            foreach (string line in answer.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.Trim() != "OK") return line.Trim();
            }
            return string.Empty;
        }

        /// <summary>
        /// Sends one text message. Plain ASCII text goes in the GSM character set; text with other
        /// characters (Chinese, ℃) goes as UCS2, where number and text are written as hex.
        /// </summary>
        public void SendMsg(string tel, string msg)
        {
            bool ucs2 = false;
            foreach (char c in msg) if (c > 127) ucs2 = true;
            Command("AT+CMGF=1\r", "OK", CommandTimeout);
            Command(ucs2 ? "AT+CSCS=\"UCS2\"\r" : "AT+CSCS=\"GSM\"\r", "OK", CommandTimeout);
            Command(ucs2 ? "AT+CSMP=17,167,0,8\r" : "AT+CSMP=17,167,0,0\r", "OK", CommandTimeout);
            Command("AT+CMGS=\"" + (ucs2 ? Ucs2Hex(tel) : tel) + "\"\r", ">", CommandTimeout);
            Command((ucs2 ? Ucs2Hex(msg) : msg) + "\x1A", "OK", SendTimeout);
        }

        private static string Ucs2Hex(string text)
        {
            StringBuilder hex = new StringBuilder();
            foreach (char c in text) hex.Append(((int)c).ToString("X4"));
            return hex.ToString();
        }

        /// <summary>Writes a command and reads the answer until it holds the expected text.</summary>
        private string Command(string text, string expect, int timeout)
        {
            if (!IsOpen) throw new InvalidOperationException("The modem port is not open.");
            ReadAvailable();
            if (port != null)
            {
                port.Write(text);
            }
            else
            {
                byte[] bytes = Encoding.ASCII.GetBytes(text);
                write(fd, bytes, (IntPtr)bytes.Length);
            }
            StringBuilder answer = new StringBuilder();
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (DateTime.Now < end)
            {
                answer.Append(ReadAvailable());
                string received = answer.ToString();
                if (received.Contains("ERROR")) throw new IOException("Modem answered: " + received.Trim());
                if (received.Contains(expect)) return received;
                Thread.Sleep(50);
            }
            throw new TimeoutException("No answer from the modem to " + text.Trim());
        }

        /// <summary>What the modem has sent so far, without waiting (Mono's ReadExisting blocks
        /// while nothing has arrived, so only what BytesToRead counts is read).</summary>
        private string ReadAvailable()
        {
            if (port != null) return port.BytesToRead > 0 ? port.ReadExisting() : string.Empty;
            byte[] buffer = new byte[1024];
            int count = (int)read(fd, buffer, (IntPtr)buffer.Length);
            return count > 0 ? Encoding.ASCII.GetString(buffer, 0, count) : string.Empty;
        }
    }
}

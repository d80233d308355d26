using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;

namespace IxneRio
{
    /// <summary>
    /// Port name and baud rate of the serial link. The baud rate combo box is data-bound to
    /// BaudRate, so both are properties that report their changes.
    /// </summary>
    public class SerialSettings : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        string mstrPortName = "";
        int mintBaudRate = 115200;

        public SerialSettings()
        {
            // The first port found is the default, until the operator picks another.
            if (PortNameCollection.Length > 0) { mstrPortName = PortNameCollection[0]; }
        }

        public string PortName
        {
            get { return mstrPortName; }
            set { mstrPortName = value; SendPropertyChangedEvent("PortName"); }
        }

        public int BaudRate
        {
            get { return mintBaudRate; }
            set { mintBaudRate = value; SendPropertyChangedEvent("BaudRate"); }
        }

        /// <summary>The serial ports this machine has now.</summary>
        public string[] PortNameCollection
        {
            get { return SerialPort.GetPortNames(); }
        }

        private void SendPropertyChangedEvent(string strPropertyName)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(strPropertyName)); }
        }
    }

    /// <summary>The raw bytes of one read from the serial port.</summary>
    public class SerialDataEventArgs : EventArgs
    {
        public byte[] Data;

        public SerialDataEventArgs(byte[] dataInByteArray)
        {
            Data = dataInByteArray;
        }
    }

    /// <summary>
    /// Opens the port named in CurrentSerialSettings, raises NewSerialDataRecieved with every
    /// block of bytes that arrives and writes the commands, one line each.
    /// </summary>
    public class SerialPortManager
    {
        public SerialPort _serialPort = new SerialPort();
        public SerialSettings CurrentSerialSettings = new SerialSettings();
        public event EventHandler<SerialDataEventArgs> NewSerialDataRecieved;
        // When the last command line was written; a status request is not counted
        // (frmMain.tmrPosition_Tick).
        public DateTime LastLineWritten;
        Thread mthrRead;
        // Reset while a "?" waits for its status report; the reading thread sets it once the
        // report's end ('>') has come (SendCommandToSerialPort).
        ManualResetEvent mevtStatusRead = new ManualResetEvent(true);

        public void StartListening()
        {
            if (_serialPort.IsOpen) { StopListening(); }
            // The last connection's reading thread ends first: a read still waiting on its closed
            // port would take this connection's data.
            if (mthrRead != null) { mthrRead.Join(1000); }
            try
            {
                _serialPort = new SerialPort(CurrentSerialSettings.PortName, CurrentSerialSettings.BaudRate, Parity.None, 8, StopBits.One);
                // The reading thread wakes this often to see whether the port was closed.
                _serialPort.ReadTimeout = 100;
                _serialPort.Open();
                // Replies still on their way from before the port was last closed are not this
                // connection's.
                _serialPort.DiscardInBuffer();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Could not open serial port " + CurrentSerialSettings.PortName + ": " + ex.Message);
                return;
            }
            // DataReceived is not raised everywhere (Mono), so the port is read on a thread of its own.
            SerialPort serialPort = _serialPort;
            mthrRead = new Thread(() => ReadSerialPort(serialPort));
            mthrRead.IsBackground = true;
            mthrRead.Start();
        }

        private void ReadSerialPort(SerialPort serialPort)
        {
            byte[] bytarrBuffer = new byte[4096];
            while (serialPort.IsOpen)
            {
                int intCount;
                try
                {
                    intCount = serialPort.BaseStream.Read(bytarrBuffer, 0, bytarrBuffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch
                {
                    return;
                }
                if (intCount <= 0) { continue; }
                byte[] bytarrData = new byte[intCount];
                Array.Copy(bytarrBuffer, bytarrData, intCount);
                if (Array.IndexOf(bytarrData, (byte)'>') > -1) { mevtStatusRead.Set(); }
                if (NewSerialDataRecieved != null) { NewSerialDataRecieved(this, new SerialDataEventArgs(bytarrData)); }
            }
        }

        public void StopListening()
        {
            if (_serialPort.IsOpen) { _serialPort.Close(); }
        }

        /// <summary>
        /// Writes one command line; the controller answers each line. GRBL's status request "?" is
        /// a real-time character and goes out alone: GRBL answers it with the status at once, where
        /// a line end after it would draw an "ok" of its own, in turn behind the lines still
        /// waiting. An empty command is not written, since its "ok" would be a reply no command
        /// waits for. ProcessMsgLineRecd sends on each reply, so each extra reply would put one
        /// more line on its way. A line waits (up to 100 ms) for the report of a "?" still out:
        /// the reply handling (frmMain.ControlAdjusterAndSerialData.cs) drops an "ok" that comes
        /// straight after a status report, so the line's "ok" must not come in the same read as
        /// the report.
        /// </summary>
        public void SendCommandToSerialPort(string strCommand)
        {
            if (!_serialPort.IsOpen || strCommand == "") { return; }
            if (strCommand == "?") { mevtStatusRead.Reset(); }
            else { mevtStatusRead.WaitOne(100); mevtStatusRead.Set(); }
            _serialPort.Write(strCommand == "?" ? strCommand : strCommand + "\n");
            if (strCommand.TrimEnd() != frmMain.mstrQMark) { LastLineWritten = DateTime.Now; }
        }
    }
}

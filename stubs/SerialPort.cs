/*
 * Stand-in for System.IO.Ports.SerialPort, compiled into the program only when it is built off
 * Windows (see src/GpsGame.csproj); on Windows the framework's own class is used.
 * Under Mono on Linux the framework's SerialPort cannot read a GPS receiver: Open on a
 * pseudo-terminal fails while setting the modem lines, and DataReceived is never raised.
 * This class opens the named device file as it is, reads it on a background thread and raises
 * DataReceived once for each complete line that arrives. Baud rate, data bits, parity and stop
 * bits are kept but not applied to the device. Only the members that the program uses are here.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;

namespace System.IO.Ports {
	public class SerialPort : IDisposable {
		string portName;
		FileStream stream = null;
		StringBuilder buffer = new StringBuilder();

		public int DataBits { get; set; }
		public Parity Parity { get; set; }
		public StopBits StopBits { get; set; }
		public int ReadTimeout { get; set; }
		public event SerialDataReceivedEventHandler DataReceived;
		// Kept for the program's handler; nothing here reports line errors.
#pragma warning disable 0067
		public event SerialErrorReceivedEventHandler ErrorReceived;
#pragma warning restore 0067

		public SerialPort(string portName, int baudRate) {
			this.portName = portName;
			ReadTimeout = -1;
		}

		public static string[] GetPortNames() {
			List<string> names = new List<string>();
			foreach (string pattern in new string[] { "ttyS*", "ttyUSB*", "ttyACM*" })
				names.AddRange(Directory.GetFiles("/dev", pattern));
			return names.ToArray();
		}

		public bool IsOpen {
			get { return stream != null; }
		}

		public int BytesToRead {
			get { lock (buffer) return buffer.Length; }
		}

		public void Open() {
			if (IsOpen)
				throw new InvalidOperationException("The port is already open.");
			if (!File.Exists(portName))
				throw new IOException("The port '" + portName + "' does not exist.");
			FileStream opened = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
			stream = opened;
			Thread reader = new Thread(delegate () { readDevice(opened); });
			reader.IsBackground = true;
			reader.Start();
		}

		void readDevice(FileStream device) {
			byte[] bytes = new byte[256];
			try {
				int count;
				while ((count = device.Read(bytes, 0, bytes.Length)) > 0) {
					string text = Encoding.ASCII.GetString(bytes, 0, count);
					lock (buffer) {
						buffer.Append(text);
						Monitor.PulseAll(buffer);
					}
					foreach (char c in text) {
						SerialDataReceivedEventHandler handler = DataReceived;
						// The event arguments have no public constructor, and the program's
						// handler does not read them.
						if (c == '\n' && handler != null && stream == device)
							handler(this, null);
					}
				}
			} catch (IOException) {
			} catch (ObjectDisposedException) {
			}
		}

		// Returns the next line without its "\n", waiting for it up to ReadTimeout milliseconds
		// (-1 waits for ever).
		public string ReadLine() {
			lock (buffer) {
				int end;
				while ((end = buffer.ToString().IndexOf('\n')) < 0) {
					if (!IsOpen)
						throw new InvalidOperationException("The port is closed.");
					if (!Monitor.Wait(buffer, ReadTimeout))
						throw new TimeoutException();
				}
				string line = buffer.ToString(0, end);
				buffer.Remove(0, end + 1);
				return line;
			}
		}

		public void DiscardInBuffer() {
			lock (buffer) buffer.Length = 0;
		}

		public void Close() {
			FileStream closing = stream;
			stream = null;
			if (closing != null)
				closing.Dispose();
			lock (buffer) Monitor.PulseAll(buffer);
		}

		public void Dispose() {
			Close();
		}
	}
}

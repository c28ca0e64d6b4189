/*
 * Reads GPS text lines from a serial port at 4800 baud, 8 data bits, no parity and one stop bit,
 * and passes each line to a registered handler. When a control is also registered, the handler
 * runs on that control's thread through Invoke. GpsSimulator makes up $GPGGA lines from a 100 ms
 * timer and sends them through the same serialHandler path. GpsRecord turns such a line back into
 * signed coordinates and the other fields. Register the handler before open or start; stop ends
 * the flow of lines.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Gps {
	#region Gps
	public class Gps {
		SerialPort gpsPort = null;
		string gpsPortStr = "COM2";
		public delegate void LineHandler(string line);
		LineHandler lineHandler = null;
		Control control = null;

		/// <summary>
		/// Four decimals each, so (1.23456, 2) gives "1.2346,2.0000".
		/// </summary>
		public static string xy2str(double x, double y) {
			return String.Format("{0:F4},{1:F4}", x, y);
		}

		public void errorHandler(object sender, SerialErrorReceivedEventArgs e) {

		}

		/// <summary>
		/// Runs on the port's event thread, or the timer thread in the simulator. With ReadTimeout
		/// -1, readLine waits for a full line, and any exception is shown in a message box.
		/// </summary>
		public void serialHandler(object sender, SerialDataReceivedEventArgs e) {
			try {
				string line = readLine();
				// A line read after the handler was cleared has nowhere to go.
				LineHandler handler = lineHandler;
				if (handler == null)
					return;
				// Invoke blocks until the control's thread has run the handler, so the handler may
				// touch UI controls.
				if (control == null)
					handler(line);
				else
					control.Invoke(handler, new object[] { line });
			} catch (Exception ex) {
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Tries each port name in turn. It returns the first one that opens and closes without
		/// throwing, or null if none does.
		/// </summary>
		static String findGpsPort() {
			String[] ports = SerialPort.GetPortNames();
			String deviceName = null;
			SerialPort sp = null;
			foreach (String port in ports) {
				try {
					sp = new SerialPort(port, 4800);
					sp.DataBits = 8;
					sp.Parity = Parity.None;
					sp.StopBits = StopBits.One;
					sp.Open();
					sp.Close();
					deviceName = port;
					break;
				} catch (Exception) { }
			}
			return deviceName;
		}

		public void setControlLineHandler(Control c, LineHandler pLineHandler) {
			lineHandler = pLineHandler;
			control = c;
		}
		/// <summary>
		/// Clearing the control makes later lines run the handler directly on the event thread.
		/// </summary>
		public void setLineHandler(LineHandler pLineHandler) {
			lineHandler = pLineHandler;
			control = null;
		}

		public void open() {
			start(gpsPortStr);
		}

		public bool isOpen() {
			if (gpsPort == null)
				return false;
			return gpsPort.IsOpen;
		}

		public void setPort(String pPortStr) {
			gpsPortStr = pPortStr;
		}

		public String getPort() {
			return gpsPortStr;
		}

		/// <summary>
		/// If Open throws, gpsPort still holds the unopened port, so isOpen returns false and
		/// getPort keeps the earlier name.
		/// </summary>
		public virtual void start(String portStr) {
			SerialPort newPort = new SerialPort(portStr, 4800);
			newPort.DataBits = 8;
			newPort.Parity = Parity.None;
			newPort.StopBits = StopBits.One;
			newPort.ReadTimeout = -1;
			newPort.DataReceived += new SerialDataReceivedEventHandler(serialHandler);
			newPort.ErrorReceived += new SerialErrorReceivedEventHandler(errorHandler);
			// Set before Open, since a line can arrive and be read as soon as the port opens.
			gpsPort = newPort;
			newPort.Open();
			gpsPortStr = portStr;
		}

		/// <summary>
		/// Requires a successful start, because gpsPort is null before start and after stop.
		/// </summary>
		public int bytesToRead() {
			return gpsPort.BytesToRead;
		}

		public virtual string readLine() {
			return gpsPort.ReadLine();
		}

		/// <summary>
		/// Removes the event handlers before disposing so that no more lines reach serialHandler.
		/// Afterwards gpsPort is null, so calling stop again does nothing.
		/// </summary>
		public virtual void stop() {
			if (gpsPort == null)
				return;
			if (gpsPort.IsOpen) {
				gpsPort.ErrorReceived -= errorHandler;
				gpsPort.DataReceived -= serialHandler;
				gpsPort.DiscardInBuffer();
				gpsPort.Dispose();
			}
			gpsPort = null;
		}
	}
	#endregion Gps

	#region GpsSimulator
	public class GpsSimulator : Gps {
		double lastX;
		double lastY;

		public double biasX = 0;
		public double biasY = 0;

		System.Random random = new System.Random();
		System.Threading.TimerCallback callback = null;
		System.Threading.Timer timer = null;

		public GpsSimulator() {
			callback = new System.Threading.TimerCallback(timerHandler);
			// A due time and period of -1 create the timer stopped until start.
			timer = new System.Threading.Timer(callback,null,-1,-1);
		}

		/// <summary>
		/// Ignores portStr. It ticks every 100 ms and places the start point at random in [0, 1000)
		/// on each axis.
		/// </summary>
		public override void start(string portStr) {
			timer.Change(100, 100);
			lastX = random.NextDouble() * 1000;
			lastY = random.NextDouble() * 1000;
		}

		public void timerHandler(object o) {
			// One tick at a time: a tick waits in Invoke while the next one starts, and Random and
			// lastX, lastY are not safe to share between them.
			lock (random)
				serialHandler(o, null);
		}

		public void setXY(double x, double y) {
			lastX = x;
			lastY = y;
		}

		public void setBias(double bx, double by) {
			biasX = bx;
			biasY = by;
		}

		/// <summary>
		/// Each axis moves by noise in [-0.001, 0.001) plus a drift in [0, bias*0.001). With
		/// lastY=12.5, noise 0.0003 and biasY 0, y becomes 12.5003 and is written as "12.5003,N". A
		/// negative value takes S or W and is written as its absolute value.
		/// </summary>
		public override string readLine() {
			System.DateTime dt = System.DateTime.Now;
			double x = lastX + random.NextDouble() * 0.002 - 0.001 + random.NextDouble()*biasX*0.001;
			double y = lastY + random.NextDouble() * 0.002 - 0.001 + random.NextDouble()*biasY*0.001;
			string xd = "N";
			if (y < 0)
				xd = "S";
			string yd = "E";
			if (x < 0)
				yd = "W";
			string ts = String.Format("{0:00}{1:00}{2:00.##}", dt.Hour, dt.Minute, dt.Second);
			string ls = String.Format("{0:F4}," + xd + ",{1:F4}," + yd, 
				Math.Abs(y), Math.Abs(x));
			// parse reads these fields back as quality 1, stars 8, dilution 0.9 and height 545.4,
			// so isValidData holds for simulated records.
			string s = "$GPGGA,"+ts+","+ls+",1,08,0.9,545.4,M,46.9,M,,*47";
			lastX = x;
			lastY = y;
			return s;
		}

		public override void stop() {
			timer.Change(-1, -1);
		}
	}
	#endregion GpsSimulator

	#region GpsRecord
	public class GpsRecord {
		public double time;
		public double x;
		public double y;
		public double height;
		public double dilution;
		public int quality;
		public int stars;

		/// <summary>
		/// Upper-casing lets lowercase input match. Field 2 goes to y with N/S in field 3, and
		/// field 4 goes to x with E/W in field 5. Numbers keep their written value and only get a
		/// sign. Fewer than 10 fields or any parse failure gives null.
		/// </summary>
		public static GpsRecord parse(String line) {
			line = line.ToUpper();
			if (line.StartsWith("$GPGGA,")) {
				String[] parts = line.Split(',');
				if (parts.Length < 10)
					return null;
				String ts = parts[1];
				String ys = parts[2];
				String ysd = parts[3];
				String xs = parts[4];
				String xsd = parts[5];
				String qs = parts[6];
				String ss = parts[7];
				String hds = parts[8];
				String has = parts[9];
				try {
					GpsRecord rec = new GpsRecord();
					rec.time = double.Parse(ts);
					rec.y = double.Parse(ys);
					if (ysd.Equals("S"))
						rec.y = -1.0 * rec.y;
					rec.x = double.Parse(xs);
					if (xsd.Equals("W"))
						rec.x = -1.0 * rec.x;
					rec.quality = int.Parse(qs);
					rec.stars = int.Parse(ss);
					rec.dilution = double.Parse(hds);
					rec.height = double.Parse(has);
					return rec;
				} catch {}
			}
			return null;
		}

		public override string ToString() {
			return "x=" + x + " y=" + y + " h=" + height;
		}

		/// <summary>
		/// Only quality values 1 to 5 count as valid, so 0 does not.
		/// </summary>
		public bool isValidData() {
			if (quality < 1 || quality > 5)
				return false;
			return true;
		}
	}
	#endregion GpsRecord
}

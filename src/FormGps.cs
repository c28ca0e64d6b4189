/*
 * Settings window for choosing the serial port of the shared receiver and watching its raw lines.
 * Port names are read from SerialPort.GetPortNames when the window is constructed, and a selection
 * is stored on Program.gps. Starting registers gpsLineHandler with this form and opens the
 * receiver. Each line is parsed: a valid record is summarised in a label, and the raw line goes to
 * the top of a list that keeps the newest 15. When the window loses focus it stops the receiver,
 * hides itself and brings the main window back.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace Gps
{
    public partial class FormGps : Form
    {
        /// <summary>
        /// Read when the form is constructed. Program.Main assigns Program.gps before it creates
        /// FormMain, whose field creates this form, so that order has to be kept or this field
        /// would be null.
        /// </summary>
        private Gps gps = Program.gps;


        public FormGps()
        {
            InitializeComponent();
            this.init();
        }

        private void comboBoxGpsPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            string port = comboBoxGpsPort.SelectedItem.ToString();
            gps.setPort(port);
            labelOutput.Text = "GPS port : " + gps.getPort();
            labelOutput.Show();
        }

        public void init()
        {
            // Clearing first means a second call to init rebuilds the list instead of adding every
            // port name again.
            comboBoxGpsPort.Items.Clear();
            String[] ports = SerialPort.GetPortNames();
            foreach (String port in ports)
            {
                comboBoxGpsPort.Items.Add(port);
            }
            // Shows the receiver's current port as text, even when that port is not among the
            // names listed.
            comboBoxGpsPort.Text = gps.getPort();
        }

        private void buttonGetData_Click(object sender, EventArgs e)
        {
            this.gpsStart();
        }

        private void buttonStopGetData_Click(object sender, EventArgs e)
        {
            if (gps.isOpen())
                this.gpsStop();
        }

        private void gpsStart()
        {
            // The handler is registered before open, so lines that arrive right after opening
            // already have somewhere to go.
            gps.setControlLineHandler(this, this.gpsLineHandler);
            listBoxGpsData.Items.Clear();
            gps.open();
            buttonGetData.Enabled = false;
            buttonStopGetData.Enabled = true;
        }

        private void gpsStop()
        {
            gps.stop();
            buttonGetData.Enabled = true;
            buttonStopGetData.Enabled = false;
        }

        // 接收 Gps 衛星資料，並顯示 出來。
        public void gpsLineHandler(string line)
        {
            GpsRecord record = GpsRecord.parse(line);
            if (record != null && record.isValidData())
                labelGpsData.Text = record.ToString();
            // The newest line goes on top. When a 16th item arrives, RemoveAt(15) drops the
            // oldest, so the list never holds more than 15.
            listBoxGpsData.Items.Insert(0, line);
            if (listBoxGpsData.Items.Count > 15)
                listBoxGpsData.Items.RemoveAt(15);   
        }

        private void FormGps_Activated(object sender, EventArgs e)
        {
            this.Show();
        }

        private void FormGps_Load(object sender, EventArgs e)
        {
            this.Show();
        }

        private void labelGpsData_ParentChanged(object sender, EventArgs e)
        {

        }

        private void FormGps_Deactivate(object sender, EventArgs e)
        {
            // Stops only an open receiver, then returns to the main window whenever this one loses
            // focus.
            if (gps.isOpen()) this.gpsStop();
            this.Hide();
            Program.formMain.Show();
        }

        private void FormGps_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box takes the same path as losing focus but keeps the window, so FormMain
            // can show it again. Application.Exit still closes it.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            FormGps_Deactivate(sender, e);
        }
    }
}

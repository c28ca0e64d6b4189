/*
 * Each test starts the gps-receiver program from the stubs folder, which writes the lines of
 * receiver.nmea to /dev/ttyUSB9. The test waits until that path exists and then drives the program
 * through ProgramRun. In the settings window the port is chosen and reading starts. The tests then
 * check the shown lines, the fix label and the stop button, and that the game takes its centre
 * from the first valid fix. Dispose waits up to 15 seconds for the receiver to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Gps.Tests
{
    /// <summary>
    /// The settings window and the game reading the stand-in receiver, stubs/gps-receiver, through
    /// the program's serial port.
    /// </summary>
    public class ReceiverTests : IDisposable
    {
        const string port = "/dev/ttyUSB9";
        /// <summary>
        /// Goes up four directories from the test output directory to reach the stubs folder.
        /// </summary>
        static readonly string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        /// <summary>
        /// The file is read once, so shown lines can be found by their index in it.
        /// </summary>
        static readonly string[] lines = File.ReadAllLines(Path.Combine(stubs, "receiver.nmea"));
        readonly Process receiver;

        public ReceiverTests()
        {
            receiver = Process.Start(new ProcessStartInfo(Path.Combine(stubs, "gps-receiver"),
                Path.Combine(stubs, "receiver.nmea") + " " + port + " 0.2") { UseShellExecute = false });
            // Waits until the receiver has created the port path, so the program can find that
            // port when it is chosen.
            ProgramRun.Until(() => File.Exists(port));
        }

        public void Dispose()
        {
            receiver.WaitForExit(15000);
        }

        /// <summary>
        /// Window reads Application.OpenForms, so this must run on the program's thread through Do.
        /// Choosing the item alone updates labelOutput.
        /// </summary>
        static void ChoosePort()
        {
            FormGps settings = ProgramRun.Window<FormGps>();
            ((ComboBox)settings.Controls["comboBoxGpsPort"]).SelectedItem = port;
            Assert.Equal("GPS port : " + port, settings.Controls["labelOutput"].Text);
        }

        [Fact]
        public void SettingsWindowShowsTheNewestLinesAndTheLastFixUntilStopped()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Menu("衛星連線設定");
                run.Focus<FormGps>();
                string[] shown = null;
                string fix = null;
                run.Do(() =>
                {
                    ChoosePort();
                    ((Button)ProgramRun.Window<FormGps>().Controls["buttonGetData"]).PerformClick();
                });
                ProgramRun.Until(() => run.Ui(() =>
                {
                    FormGps settings = ProgramRun.Window<FormGps>();
                    ListBox list = (ListBox)settings.Controls["listBoxGpsData"];
                    // Waits until the newest line is at index 16 or later in the file. Then
                    // Skip(newest - 14) below never starts before the first line, and 15 older
                    // lines exist. The trailing '\r' is trimmed so list items match lines from
                    // File.ReadAllLines.
                    if (list.Items.Count == 0 || Array.IndexOf(lines, list.Items[0].ToString().TrimEnd('\r')) < 16)
                        return false;
                    shown = list.Items.Cast<object>().Select(item => item.ToString().TrimEnd('\r')).ToArray();
                    fix = settings.Controls["labelGpsData"].Text;
                    ((Button)settings.Controls["buttonStopGetData"]).PerformClick();
                    return true;
                }));

                int newest = Array.IndexOf(lines, shown[0]);
                Assert.Equal(lines.Skip(newest - 14).Take(15).Reverse(), shown);
                string[] parts = shown[0].Split(',');
                // The fix label reflects the newest line. x comes from field 4, y from field 2 and
                // h from field 9, each passed through double.Parse, so 45.0 becomes 45.
                Assert.Equal("x=" + double.Parse(parts[4]) + " y=" + double.Parse(parts[2]) + " h=" + double.Parse(parts[9]), fix);

                Func<object> top = () => run.Ui(() => ((ListBox)ProgramRun.Window<FormGps>().Controls["listBoxGpsData"]).Items[0]);
                Thread.Sleep(500);
                object stoppedAt = top();
                // The top item, read once the stop click has had time to take effect and read
                // again 600 ms later, must be the same, so no lines arrive after the stop.
                Thread.Sleep(600);
                Assert.Equal(stoppedAt, top());
            }
        }

        [Fact]
        public void GameStartsFromTheFirstValidFixAndFollowsTheLaterOnes()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Menu("衛星連線設定");
                run.Focus<FormGps>();
                run.Do(ChoosePort);
                run.Menu("吃蘋果遊戲");
                run.Focus<FormApple>();

                // Waits for the current position from a fix that comes after the first one.
                ProgramRun.Until(() => run.Text<FormApple>("labelGpsData") == "目前座標：12131.2011 , 2501.5007");
                // The centre keeps the first valid fix, which differs from the current position,
                // so the game follows later fixes without moving its centre.
                Assert.Equal("中心座標：12131.2000 , 2501.5000", run.Text<FormApple>("labelCenterXY"));
                Assert.False(run.Ui(() => ProgramRun.Window<FormApple>().Controls["labelOutput"].Visible));
            }
        }
    }
}

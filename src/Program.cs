/*
 * Creates the shared real and simulated receivers before the main window, because the forms read
 * them as they are built, then runs the message loop.
 */
using System;
using System.Windows.Forms;

namespace Gps
{
    static class Program
    {
        public static Gps gps;
        public static GpsSimulator gpsSimulator;
        public static FormMain formMain;

        [MTAThread]
        static void Main()
        {
            gps = new Gps();
            gpsSimulator = new GpsSimulator();

            formMain = new FormMain();
            Application.Run(formMain);
        }
    }
}

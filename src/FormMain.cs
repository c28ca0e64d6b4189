/*
 * Main menu window that opens the receiver settings window or the apple game in real or simulated
 * mode, and exits the application. One settings window and one game window are created with this
 * form and shown again each time they are asked for. The game's mode has to be set before it is
 * shown, because showing it starts a new game that reads the mode. Closing this form, or choosing
 * exit, ends the whole application.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace Gps
{
    public partial class FormMain : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Created once, when this form is built, and shown again on every request instead of being
        /// rebuilt.
        /// </summary>
        FormGps formGps = new FormGps();
        FormApple formApple = new FormApple();
        
        /** 建構！ **/
        public FormMain()
        {
            InitializeComponent();
        }

        /** 離開 Decoctor 前標準需處理的函式，Designer 自動產生！ **/
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /** gpsSetting ！ **/
        private void gpsSetting()
        {
              formGps.Show();
        }

        /** gpsGame ！ **/
        private void appleGame()
        {
            // setMode must come before Show, because the game window starts a new game when it
            // activates and reads the mode at that moment.
            formApple.setMode(FormApple.REAL_MODE);
            formApple.Show();
        }

        private void appleGameSimulation()
        {
            formApple.setMode(FormApple.SIMULATION_MODE);
            formApple.Show();
        }

        private void buttonGps_Click(object sender, EventArgs e)
        {
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            this.Show();
        }

        private void buttonApple_Click(object sender, EventArgs e)
        {
            appleGame();
        }

        private void menuItemGpsSetting_Click(object sender, EventArgs e)
        {
            gpsSetting();
        }

        private void menuItemApple_Click(object sender, EventArgs e)
        {
            appleGame();
        }

        private void menuItemAppleSimulation_Click(object sender, EventArgs e)
        {
            appleGameSimulation();
        }

        private void buttonGpsSetting_Click(object sender, EventArgs e)
        {
            gpsSetting();
        }

        private void FormMain_Activated(object sender, EventArgs e)
        {
            this.Show();
        }

        private void FormMain_Deactivate(object sender, EventArgs e)
        {
        }
        private void exit()
        {
            // Application.Exit ends the message loop and closes every open form, including the
            // game and settings windows.
            Application.Exit();
        }

        private void FormMain_Closed(object sender, EventArgs e)
        {
            exit();
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            exit();
        }
    }
}

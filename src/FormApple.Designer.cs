using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace Gps
{
    partial class FormApple
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer 自動. 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApple));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.labelGpsData = new System.Windows.Forms.Label();
            this.pictureBoxPeople = new System.Windows.Forms.PictureBox();
            this.pictureBoxApple = new System.Windows.Forms.PictureBox();
            this.labelOutput = new System.Windows.Forms.Label();
            this.timerLocating = new System.Windows.Forms.Timer();
            this.pictureBoxCompass = new System.Windows.Forms.PictureBox();
            this.labelCenterXY = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelGpsData
            // 
            this.labelGpsData.Location = new System.Drawing.Point(0, 231);
            this.labelGpsData.Name = "labelGpsData";
            this.labelGpsData.Size = new System.Drawing.Size(242, 19);
            this.labelGpsData.Text = "目前座標：0000.0000 , 0000.0000";
            // 
            // pictureBoxPeople
            // 
            this.pictureBoxPeople.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPeople.Image")));
            this.pictureBoxPeople.Location = new System.Drawing.Point(194, 73);
            this.pictureBoxPeople.Name = "pictureBoxPeople";
            this.pictureBoxPeople.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxPeople.Visible = false;
            // 
            // pictureBoxApple
            // 
            this.pictureBoxApple.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxApple.Image")));
            this.pictureBoxApple.Location = new System.Drawing.Point(194, 111);
            this.pictureBoxApple.Name = "pictureBoxApple";
            this.pictureBoxApple.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxApple.Visible = false;
            // 
            // labelOutput
            // 
            this.labelOutput.Location = new System.Drawing.Point(29, 146);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(186, 59);
            this.labelOutput.Visible = false;
            this.labelOutput.ParentChanged += new System.EventHandler(this.labelOutput_ParentChanged_1);
            // 
            // timerLocating
            // 
            this.timerLocating.Interval = 1000;
            this.timerLocating.Tick += new System.EventHandler(this.timerLocating_Tick);
            // 
            // pictureBoxCompass
            // 
            this.pictureBoxCompass.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCompass.Image")));
            this.pictureBoxCompass.Location = new System.Drawing.Point(87, 73);
            this.pictureBoxCompass.Name = "pictureBoxCompass";
            this.pictureBoxCompass.Size = new System.Drawing.Size(61, 70);
            this.pictureBoxCompass.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            // 
            // labelCenterXY
            // 
            this.labelCenterXY.Location = new System.Drawing.Point(0, 250);
            this.labelCenterXY.Name = "labelCenterXY";
            this.labelCenterXY.Size = new System.Drawing.Size(240, 18);
            this.labelCenterXY.Text = "中心座標：0000.0000 , 0000.0000";
            // 
            // FormApple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.pictureBoxPeople);
            this.Controls.Add(this.labelCenterXY);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.pictureBoxApple);
            this.Controls.Add(this.labelGpsData);
            this.Controls.Add(this.pictureBoxCompass);
            this.KeyPreview = true;
            this.Menu = this.mainMenu1;
            this.Name = "FormApple";
            this.Text = "FormApple";
            this.Deactivate += new System.EventHandler(this.FormApple_Deactivate);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormApple_Paint);
            this.Closed += new System.EventHandler(this.FormApple_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormApple_FormClosing);
            this.Activated += new System.EventHandler(this.FormApple_Activated);
            this.KeyDown += new KeyEventHandler(FormApple_KeyDown);
            this.Load += new System.EventHandler(this.FormApple_Load);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Label labelGpsData;
        private System.Windows.Forms.PictureBox pictureBoxPeople;
        private System.Windows.Forms.PictureBox pictureBoxApple;
        private System.Windows.Forms.Label labelOutput;
        private System.Windows.Forms.Timer timerLocating;
        private System.Windows.Forms.PictureBox pictureBoxCompass;
        private System.Windows.Forms.Label labelCenterXY;
        private double centerX;
        private double centerY;
        private Gps gps;
        private ImageObj people;
        private ImageObj[] apples;
        private System.ComponentModel.ComponentResourceManager resources;
        private Box gpsWindow;
        private Sound sound;
        private bool isGpsLocated = false;
        private bool isGameStarted = false;
        private bool isGameEnd = false;
        private DateTime startTime, endTime;
    }
}

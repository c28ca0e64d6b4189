using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace Gps
{
    partial class FormGps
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
        /// Designer 自動產生。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelComPort = new System.Windows.Forms.Label();
            this.comboBoxGpsPort = new System.Windows.Forms.ComboBox();
            this.listBoxGpsData = new System.Windows.Forms.ListBox();
            this.buttonGetData = new System.Windows.Forms.Button();
            this.buttonStopGetData = new System.Windows.Forms.Button();
            this.labelGpsData = new System.Windows.Forms.Label();
            this.labelOutput = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelComPort
            // 
            this.labelComPort.Location = new System.Drawing.Point(3, 10);
            this.labelComPort.Name = "labelComPort";
            this.labelComPort.Size = new System.Drawing.Size(81, 20);
            this.labelComPort.Text = "衛星接收埠:";
            // 
            // comboBoxGpsPort
            // 
            this.comboBoxGpsPort.Location = new System.Drawing.Point(81, 8);
            this.comboBoxGpsPort.Name = "comboBoxGpsPort";
            this.comboBoxGpsPort.Size = new System.Drawing.Size(72, 22);
            this.comboBoxGpsPort.TabIndex = 1;
            this.comboBoxGpsPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxGpsPort_SelectedIndexChanged);
            // 
            // listBoxGpsData
            // 
            this.listBoxGpsData.Location = new System.Drawing.Point(3, 42);
            this.listBoxGpsData.Name = "listBoxGpsData";
            this.listBoxGpsData.Size = new System.Drawing.Size(234, 156);
            this.listBoxGpsData.TabIndex = 2;
            // 
            // buttonGetData
            // 
            this.buttonGetData.Location = new System.Drawing.Point(34, 270);
            this.buttonGetData.Name = "buttonGetData";
            this.buttonGetData.Size = new System.Drawing.Size(82, 20);
            this.buttonGetData.TabIndex = 4;
            this.buttonGetData.Text = "取得資料";
            this.buttonGetData.Click += new System.EventHandler(this.buttonGetData_Click);
            // 
            // buttonStopGetData
            // 
            this.buttonStopGetData.Enabled = false;
            this.buttonStopGetData.Location = new System.Drawing.Point(122, 270);
            this.buttonStopGetData.Name = "buttonStopGetData";
            this.buttonStopGetData.Size = new System.Drawing.Size(72, 20);
            this.buttonStopGetData.TabIndex = 6;
            this.buttonStopGetData.Text = "停止";
            this.buttonStopGetData.Click += new System.EventHandler(this.buttonStopGetData_Click);
            // 
            // labelGpsData
            // 
            this.labelGpsData.Location = new System.Drawing.Point(3, 201);
            this.labelGpsData.Name = "labelGpsData";
            this.labelGpsData.Size = new System.Drawing.Size(234, 20);
            this.labelGpsData.Text = "目前座標：";
            this.labelGpsData.ParentChanged += new System.EventHandler(this.labelGpsData_ParentChanged);
            // 
            // labelOutput
            // 
            this.labelOutput.Location = new System.Drawing.Point(3, 221);
            this.labelOutput.Name = "labelOutput";
            this.labelOutput.Size = new System.Drawing.Size(234, 37);
            // 
            // FormGps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.labelOutput);
            this.Controls.Add(this.labelGpsData);
            this.Controls.Add(this.buttonStopGetData);
            this.Controls.Add(this.buttonGetData);
            this.Controls.Add(this.listBoxGpsData);
            this.Controls.Add(this.comboBoxGpsPort);
            this.Controls.Add(this.labelComPort);
            this.Name = "FormGps";
            this.Text = "FormGps";
            this.Deactivate += new System.EventHandler(this.FormGps_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGps_FormClosing);
            this.Activated += new System.EventHandler(this.FormGps_Activated);
            this.Load += new System.EventHandler(this.FormGps_Load);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Label labelComPort;
        private System.Windows.Forms.ComboBox comboBoxGpsPort;
        private System.Windows.Forms.ListBox listBoxGpsData;
        private System.Windows.Forms.Button buttonGetData;
        private System.Windows.Forms.Button buttonStopGetData;
        private System.Windows.Forms.Label labelGpsData;
        private System.Windows.Forms.Label labelOutput;
    }
}

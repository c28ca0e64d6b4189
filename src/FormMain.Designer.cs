using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace Gps
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Designer 自動產生。
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonGpsSetting = new System.Windows.Forms.Button();
            this.buttonApple = new System.Windows.Forms.Button();
            this.gpsMainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemFunc = new System.Windows.Forms.MenuItem();
            this.menuItemGpsSetting = new System.Windows.Forms.MenuItem();
            this.menuItemGame = new System.Windows.Forms.MenuItem();
            this.menuItemApple = new System.Windows.Forms.MenuItem();
            this.menuItemAppleSimulation = new System.Windows.Forms.MenuItem();
            this.menuItemExit = new System.Windows.Forms.MenuItem();
            this.SuspendLayout();
            // 
            // buttonGpsSetting
            // 
            this.buttonGpsSetting.Location = new System.Drawing.Point(14, 22);
            this.buttonGpsSetting.Name = "buttonGpsSetting";
            this.buttonGpsSetting.Size = new System.Drawing.Size(98, 27);
            this.buttonGpsSetting.TabIndex = 0;
            this.buttonGpsSetting.Text = "衛星連線設定";
            this.buttonGpsSetting.Click += new System.EventHandler(this.buttonGpsSetting_Click);
            // 
            // buttonApple
            // 
            this.buttonApple.Location = new System.Drawing.Point(128, 22);
            this.buttonApple.Name = "buttonApple";
            this.buttonApple.Size = new System.Drawing.Size(98, 27);
            this.buttonApple.TabIndex = 1;
            this.buttonApple.Text = "吃蘋果遊戲";
            this.buttonApple.Click += new System.EventHandler(this.buttonApple_Click);
            // 
            // gpsMainMenu
            // 
            this.gpsMainMenu.MenuItems.Add(this.menuItemFunc);
            this.gpsMainMenu.MenuItems.Add(this.menuItemGame);
            // 
            // menuItemFunc
            // 
            this.menuItemFunc.MenuItems.Add(this.menuItemGpsSetting);
            this.menuItemFunc.MenuItems.Add(this.menuItemExit);
            this.menuItemFunc.Text = "操作";
            // 
            // menuItemGpsSetting
            // 
            this.menuItemGpsSetting.Text = "衛星連線設定";
            this.menuItemGpsSetting.Click += new System.EventHandler(this.menuItemGpsSetting_Click);
            // 
            // menuItemGame
            // 
            this.menuItemGame.MenuItems.Add(this.menuItemApple);
            this.menuItemGame.MenuItems.Add(this.menuItemAppleSimulation);
            this.menuItemGame.Text = "遊戲";
            // 
            // menuItemApple
            // 
            this.menuItemApple.Text = "吃蘋果遊戲";
            this.menuItemApple.Click += new System.EventHandler(this.menuItemApple_Click);
            // 
            // menuItemAppleSimulation
            // 
            this.menuItemAppleSimulation.Text = "吃蘋果遊戲-模擬";
            this.menuItemAppleSimulation.Click += new System.EventHandler(this.menuItemAppleSimulation_Click);
            // 
            // menuItemExit
            // 
            this.menuItemExit.Text = "離開";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.buttonApple);
            this.Controls.Add(this.buttonGpsSetting);
            this.Menu = this.gpsMainMenu;
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.Deactivate += new System.EventHandler(this.FormMain_Deactivate);
            this.Closed += new System.EventHandler(this.FormMain_Closed);
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button buttonGpsSetting;
        private System.Windows.Forms.Button buttonApple;
        private System.Windows.Forms.MainMenu gpsMainMenu;
        private System.Windows.Forms.MenuItem menuItemFunc;
        private System.Windows.Forms.MenuItem menuItemGpsSetting;
        private System.Windows.Forms.MenuItem menuItemGame;
        private System.Windows.Forms.MenuItem menuItemApple;
        private System.Windows.Forms.MenuItem menuItemAppleSimulation;
        private System.Windows.Forms.MenuItem menuItemExit;
    }
}

/*
 * Game window. Each time it activates, newGame builds a fresh person picture and five apple
 * pictures, chooses the real or simulated receiver, registers gpsLineHandler and opens the
 * receiver, while a timer adds dots to a waiting message. The first valid record calls startGame.
 * That fixes the centre, builds a coordinate window around it and scatters the apples, with
 * toScreenX and toScreenY mapping coordinates to pixels. Later records move the person and remove
 * any apple within one icon's span. In simulation they also steer the simulator toward the first
 * remaining apple. When no apples remain, endGame stops the receiver and shows the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;

namespace Gps
{
    public partial class FormApple : Form
    {
        /// <summary>
        /// Values passed through setMode. newGame checks only for SIMULATION_MODE, and any other
        /// value uses the real receiver.
        /// </summary>
        public const int REAL_MODE = 1;
        public const int SIMULATION_MODE = 2;
        /// <summary>
        /// Sets the length of both apple arrays and the count shown in the final message.
        /// </summary>
        private const int APPLES_SIZE = 5;
        /// <summary>
        /// Pixel size of every icon. It is used for placing icons, for the screen margin and for
        /// the pickup distance.
        /// </summary>
        private const int iconSize = 32;
        private const int seed = 8397;

        /// <summary>
        /// Window size in the same units as record x and y. For example, a centre of (121.5, 25.0)
        /// gives an x span from 121.475 to 121.525.
        /// </summary>
        private double windowWidth = 0.05, windowHeight = 0.05;   // 以衛星定位中心設定蘋果出現的範圍
        private int mode = REAL_MODE;
        private System.Random random = new System.Random();
        /// <summary>
        /// Entry i is true while apple i is still on screen. The game is over once every entry is
        /// false.
        /// </summary>
        private bool[] isAppleExist = new bool[APPLES_SIZE]; // 設定是否已洽過蘋果

        public FormApple()
        {
            InitializeComponent();
            pictureBoxPeople.Hide();
            pictureBoxApple.Hide();
        }

        public void setMode(int pMode)
        {
            // Takes effect only at the next newGame, which runs on activation.
            mode = pMode;
        }

        public void newGame()
        {
            /* 初始化各項參數 *****/
            apples = new ImageObj[APPLES_SIZE];
            // New arrays each game, since endGame removed the previous game's picture boxes from
            // the form.
            isAppleExist = new bool[APPLES_SIZE];
            resources = new System.ComponentModel.ComponentResourceManager(typeof(FormApple));
            sound = new Sound("wav\\\\chord.wav");
            // Clearing these flags lets the next valid record start a new game, and lets
            // gpsLineHandler run again after an earlier endGame.
            isGpsLocated = false;
            isGameStarted = false;
            isGameEnd = false;

            /* 建立人，並將物件加入視窗*/
            people = new ImageObj(0, 0, resources, "pictureBoxPeople.Image");
            // Kept hidden until startGame gives it a position.
            people.hide();
            this.Controls.Add(people.box);
            /** 建立蘋果並加入視窗 **/
            for (int i = 0; i < APPLES_SIZE; i++)
            {
                apples[i] = new ImageObj(0, 0, resources, "pictureBoxApple.Image");
                this.Controls.Add(apples[i].box);
                // Hidden and marked absent until randomPutApples places it.
                apples[i].hide();
                isAppleExist[i] = false;
            }

            /** 設定 GPS **/
            if (mode == SIMULATION_MODE)
                gps = Program.gpsSimulator;
            else
                gps = Program.gps;
            gps.setControlLineHandler(this, this.gpsLineHandler);
            gps.open();
            labelOutput.Text = "衛星座標定位中 .  .  . ";
            labelOutput.Visible = true;
            // Ticks once a second until startGame turns it off.
            timerLocating.Enabled = true;
        }

        private void setWindow()
        {
            // The box's corner is half a window below and left of the centre. A centre of (121.5,
            // 25.0) gives a corner at (121.475, 24.975) and a size of 0.05 by 0.05.
            gpsWindow = new Box(centerX - windowWidth/2, centerY - windowHeight/2, windowWidth, windowHeight);
        }

        private void FormApple_Load(object sender, EventArgs e)
        {
            this.Show();
        }

        private void FormApple_Activated(object sender, EventArgs e)
        {
            this.Show();

            // Every activation starts a new game, including coming back to this window after it
            // was left.
            this.newGame();
        }

        private void FormApple_Deactivate(object sender, EventArgs e)
        {
            // Any loss of focus ends the game and removes its pictures.
            endGame();
            this.Hide();
            Program.formMain.Show();
        }

        private void ShowImageObj(ImageObj image)
        {
            image.box.Width = iconSize;
            image.box.Height = iconSize;
            // Subtracts half the icon size so the icon is centred on its mapped point.
            image.box.Left = toScreenX(image.x) - image.box.Width / 2;
            image.box.Top = toScreenY(image.y) - image.box.Height / 2;
            image.box.Show();
        }

        public void randomPutApples()
        {
            for (int i = 0; i < APPLES_SIZE; i++)
            {
                // NextDouble() - 0.5 lies in [-0.5, 0.5). Scaled by the window width, this keeps
                // each apple inside the window around the centre.
                apples[i].x = centerX + windowWidth * (random.NextDouble() - 0.5);
                apples[i].y = centerY + windowHeight * (random.NextDouble() - 0.5);
                this.ShowImageObj(apples[i]);
                // Child index 0 is drawn in front, so placing each apple at index 1 keeps it just
                // behind the person, who was set to index 0 in startGame.
                this.Controls.SetChildIndex(apples[i].box, 1);   // 設定點數，把蘋果放背景
                isAppleExist[i] = true;
            }
        }

        /** 將 X 座標轉成螢幕座標 **/
        private int toScreenX(double x)
        {
            // Fraction across the window: 0 at the left edge and 1 at the right edge.
            double xp = (x - gpsWindow.x) / gpsWindow.width;
            // The 16-pixel margin is half an icon. With a form width of 240 and xp = 0.5, the
            // result is 16 + 0.5 × 208 = 120.
            return (int)(16 + xp * (this.Bounds.Width - iconSize));
        }

        /** 將 Y 座標轉成螢幕座標 **/
        private int toScreenY(double y)
        {
            double yp = (y - gpsWindow.y) / gpsWindow.height;
            // Flipped because screen y grows downward. If labelGpsData's top is at 231, then yp =
            // 1 maps to 16 and yp = 0 maps to 16 + 199 = 215.
            return (int)(16 + (1 - yp) * (this.labelGpsData.Location.Y - iconSize));
        }

        private bool isAppleNearPeople(int i)
        {
            double dX = Math.Abs(people.x - apples[i].x);
            double dY = Math.Abs(people.y - apples[i].y);
            // The coordinate span of one icon width: 32 / 240 × 0.05 ≈ 0.0067. Both axes use it,
            // so the test area is a square.
            double threshold = (double)iconSize / this.Bounds.Width * gpsWindow.width;
            if (dX < threshold && dY < threshold) // 人距離蘋果 < 32 pixel，此處判斷可能要改為距離 （人和蘋果重疊
                return true;
            else
                return false;
        }

        private void peopleEatApple(int i)
        {
            apples[i].hide();
            isAppleExist[i] = false;
            sound.Play();
        }

        private bool isGameOver()
        {
            // True once no apple is marked present.
            for (int i = 0; i < APPLES_SIZE; i++) if (isAppleExist[i]) return false;
            return true;
        }

        public void startGame(double x, double y)
        {
            /** 如果是第一次收到衛星資料， 就遊戲開始 **/
            // 改變螢幕顯示狀態
            centerX = x;
            centerY = y;
            timerLocating.Enabled = false;
            labelOutput.Text = "已偵測到座標\n座標為 (" + centerX + "," + centerY + ")\n遊戲即將開始";
            labelOutput.Refresh();
            labelOutput.Visible = false;
            labelOutput.Refresh();
             
            // Must run before the toScreenX and toScreenY calls below, because both read
            // gpsWindow.
            setWindow();
            labelCenterXY.Text = string.Format("中心座標：{0:F4} , {1:F4}", centerX, centerY);
            // Centres the compass picture on the starting position.
            pictureBoxCompass.Left = toScreenX(centerX) - pictureBoxCompass.Width / 2;
            pictureBoxCompass.Top = toScreenY(centerY) - pictureBoxCompass.Height / 2;

            // 秀人物 並將物件設為背景 （不會擋住文字
            ShowImageObj(people);
            this.Controls.SetChildIndex(people.box, 0);   // 設定點數，把人放背景
            // 隨機展示水果
            randomPutApples();
            this.Refresh();
            // Timing starts only after the apples are placed.
            startTime = DateTime.Now;
        }

        private void endGame()
        {
            // Set first, so any line still arriving returns at the top of gpsLineHandler.
            isGameEnd = true;
            // Stops the waiting dots if the game ends before the first fix.
            timerLocating.Enabled = false;
            // The handler is cleared before the receiver is stopped, so no further lines reach
            // this form.
            gps.setControlLineHandler(this, null);
            gps.stop();
            endTime = DateTime.Now;
            // Shows the TimeSpan between startTime and endTime as text.
            labelOutput.Text = "吃" + APPLES_SIZE + "顆蘋果\n共花" + endTime.Subtract(startTime) + "秒鐘";
            labelOutput.Visible = true;
            // These pictures are removed from the form; newGame creates new ones next time.
            this.Controls.Remove(people.box);
            for (int i = 0; i < APPLES_SIZE; i++)
                this.Controls.Remove(apples[i].box);
        }

        /** 接收 Gps 衛星資料，並顯示 出來。**/
        public void gpsLineHandler(string line)
        {
            if (isGameEnd) return;

            GpsRecord record = GpsRecord.parse(line);
            if (record != null && record.isValidData())
            {
                // Only the first valid record starts the game. In simulation it also moves the
                // simulator to the centre before play begins.
                if (!isGpsLocated)
                {
                    isGpsLocated = true;
                    startGame(record.x, record.y);
                    if (mode == SIMULATION_MODE)
                    {
                        GpsSimulator gpsSimulator = (GpsSimulator)gps;
                        gpsSimulator.setXY(centerX, centerY);
                    }
                    // Set after startGame, so apples are checked from this same record onward.
                    isGameStarted = true;
                }
                if (isGpsLocated) // 只要有人 不論遊戲開始沒
                {
                    // The person is moved to the new fix before it is shown and before the pickup
                    // check.
                    people.x = record.x;
                    people.y = record.y;  // 修改本來位置
                    labelGpsData.Text = string.Format("目前座標：{0:F4} , {1:F4}", people.x, people.y);
                    ShowImageObj(people);
                }
                if (isGameStarted)
                {
                    // 判斷是否有蘋果要被吃掉
                    for (int i = 0; i < APPLES_SIZE; i++)
                    {
                        // Only apples still present are tested, so each one is eaten once and its
                        // sound plays once.
                        if (isAppleExist[i] && isAppleNearPeople(i))
                        {
                            // 發出 sound 
                            peopleEatApple(i);
                        }
                    }

                    if (mode == SIMULATION_MODE)
                    {
                        GpsSimulator gpsSimulator = (GpsSimulator)gps;
                        for (int i = 0; i < APPLES_SIZE; i++)
                        {
                            if (isAppleExist[i])
                            {
                                double dX = apples[i].x - people.x;
                                double dY = apples[i].y - people.y;
                                // Passes ±0.7 or 0 on each axis, following the sign of the gap.
                                // For example, an apple with dX = 0.01 and dY = -0.004 gives (0.7,
                                // -0.7).
                                gpsSimulator.setBias(Math.Sign(dX)* 0.7, Math.Sign(dY)* 0.7);
                                string message = string.Format("x={0:F3} y={1:F3}", apples[i].x, apples[i].y);
                                labelOutput.Text = "people:(x=" + people.x + ",y=" + people.y 
                                                + ")\napple[" + i + "]:" + message
                                                + ")\nBias : " + gpsSimulator.biasX + " " + gpsSimulator.biasY;
                                // Only the first remaining apple, in array order, steers the
                                // simulator.
                                break; // 只有一個蘋果接近
                            }
                        }
                    }
                    // Checked after the pickups, so the record that eats the last apple ends the
                    // game.
                    if (isGameOver()) endGame();
                }
            }

        }

        private void labelOutput_ParentChanged(object sender, EventArgs e)
        {
        }

        private void FormApple_Closed(object sender, EventArgs e)
        {
            // Closing goes through the same end-and-return path as losing focus.
            FormApple_Deactivate(sender, e);
        }

        private void FormApple_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The close box takes the same path but keeps the window, so FormMain can show it
            // again for a new game. Application.Exit still closes it.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            FormApple_Closed(sender, e);
        }

        private void labelOutput_ParentChanged_1(object sender, EventArgs e)
        {
        }

        // 用算計時，讓玩家知道系統有有動，並加以等待（大約要5秒
        // 否則業玩玩家乾瞪眼的等待有點沈悶。
        private void timerLocating_Tick(object sender, EventArgs e)
        {
            // Adds one dot per second while waiting for the first fix.
            labelOutput.Text = labelOutput.Text + " . ";
        }

        private void FormApple_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {

            }
            if (e.KeyCode == Keys.Down)
            {

            }
            if (e.KeyCode == Keys.Left)
            {

            }
            if (e.KeyCode == Keys.Right)
            {

            }
            if (e.KeyCode == Keys.Enter)
            {

            }
        }

        // 畫格線與座標數字。 
        private void FormApple_Paint(object sender, PaintEventArgs e)
        {
            // There is no window until the first fix, and Paint can run before that.
            if (gpsWindow == null) return;
                 
             System.Drawing.Graphics g = e.Graphics;
            System.Drawing.Pen retanglePen = new System.Drawing.Pen(System.Drawing.Color.Gray);
            retanglePen.Width = 1;

            int x1 = toScreenX(gpsWindow.x),
                y1 =  toScreenY(gpsWindow.y),
                x2 = toScreenX(gpsWindow.x + gpsWindow.width),
                y2 =  toScreenY(gpsWindow.y + gpsWindow.height);
            g.DrawRectangle(retanglePen, new System.Drawing.Rectangle(x1, y1, x2 - x1, y2 - y1));
            System.Drawing.Font drawFont = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular);
            System.Drawing.SolidBrush drawBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);

            // Grid lines are drawn every 0.01 across the window, which is about five for a width
            // of 0.05.
            for (double vx = 0; vx < gpsWindow.width; vx += 0.01)
            {
                double p = gpsWindow.x + vx;
                int x = toScreenX(p);
                g.DrawLine(retanglePen, x, y1, x, y2);

                // 加數字
                double pp = p - Math.Floor(p);
                // Shows the fractional part to two decimals followed by a 0. For example, 0.47
                // becomes ".470" and 0.4 becomes ".40".
                String ps = String.Format("{0:.##}0", pp);  // 除非用科學符號，不然.0001、.00026描述。
                g.DrawString(ps, drawFont, drawBrush, x , 0);
            }

            for (double vy = 0; vy < gpsWindow.width; vy += 0.01)
            {
                double p = gpsWindow.y + vy;
                int  y = toScreenY(p);
                g.DrawLine(retanglePen, x1, y, x2, y);

                // 加數字
                double pp = p - Math.Floor(p);
                String ps = String.Format("{0:.##}0", pp);  // 除非用科學符號，不然.0001、.00026描述。
                // Row labels are drawn at the left edge, and the column labels above are drawn
                // along the top.
                g.DrawString(ps, drawFont, drawBrush, 0 , y);
            }
            retanglePen.Dispose();
            drawFont.Dispose();
            drawBrush.Dispose();
        }
   }
}

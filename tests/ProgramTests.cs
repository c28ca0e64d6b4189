/*
 * Drives the whole program through ProgramRun, which starts Program.Main on a thread of its own
 * and clicks menu items on that thread. The tests check the main window's buttons and menu tree
 * and that the exit item ends the program. They also check that the simulated game finishes
 * without an error box, and that the settings and game windows can be opened again after their
 * close box is used.
 */
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Gps.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// Flattens the menu tree into one string and puts submenus in parentheses after their
        /// parent, so a parent A with children B and C, followed by D, gives "A(B C) D".
        /// </summary>
        static string Texts(Menu.MenuItemCollection items)
        {
            return string.Join(" ", items.Cast<MenuItem>().Select(i =>
                i.Text + (i.MenuItems.Count > 0 ? "(" + Texts(i.MenuItems) + ")" : "")));
        }

        [Fact]
        public void StartShowsTheMainWindowAndExitEndsTheProgram()
        {
            using (ProgramRun run = new ProgramRun())
            {
                Assert.True(run.Ui(() => Program.formMain.Visible));
                Assert.Equal("吃蘋果遊戲 衛星連線設定", run.Ui(() =>
                    string.Join(" ", Program.formMain.Controls.Cast<Control>().Select(c => c.Text))));
                // The expected string fixes both the order and the nesting of every menu item.
                Assert.Equal("操作(衛星連線設定 離開) 遊戲(吃蘋果遊戲 吃蘋果遊戲-模擬)",
                    run.Ui(() => Texts(Program.formMain.Menu.MenuItems)));

                run.Menu("離開");
                // Ended joins the program thread for up to 10 seconds, so true means Main returned
                // after the exit item was clicked.
                Assert.True(run.Ended(10));
            }
        }

        [Fact]
        public void SimulatedGameEndsByItselfWithNoErrorBox()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Menu("吃蘋果遊戲-模擬");
                run.Focus<FormApple>();
                // The limit is 240 seconds, because the simulated game runs until its label
                // reports that five apples were eaten.
                ProgramRun.Until(() => run.Text<FormApple>("labelOutput").StartsWith("吃5顆蘋果\n共花"), 240);
                // The pause gives an error box raised at the end of the game time to appear before
                // the open windows are listed.
                Thread.Sleep(1000);
                Assert.Empty(run.OtherWindows());
            }
        }

        [Fact]
        public void WindowsClosedWithTheCloseBoxShowAgain()
        {
            using (ProgramRun run = new ProgramRun())
            {
                run.Menu("衛星連線設定");
                run.Focus<FormGps>();
                ProgramRun.CloseBox();
                run.Focus<FormMain>();
                run.Menu("衛星連線設定");
                run.Focus<FormGps>();

                run.Menu("吃蘋果遊戲-模擬");
                run.Focus<FormApple>();
                // Waits until the centre label leaves its all-zero starting text, so the
                // simulation has set a centre before the window is closed.
                ProgramRun.Until(() => run.Text<FormApple>("labelCenterXY") != "中心座標：0000.0000 , 0000.0000");
                string centre = run.Text<FormApple>("labelCenterXY");
                ProgramRun.CloseBox();
                run.Focus<FormMain>();
                run.Menu("吃蘋果遊戲-模擬");
                run.Focus<FormApple>();
                // The reopened game has to set a centre other than the earlier one, so it runs
                // again instead of only showing its old state.
                ProgramRun.Until(() => run.Text<FormApple>("labelCenterXY") != centre);
                Assert.Empty(run.OtherWindows());
            }
        }
    }
}

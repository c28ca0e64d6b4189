using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Gps.Tests
{
    /// <summary>
    /// Starts the program as a user does, Program.Main on a thread of its own, and works its
    /// windows on that thread. Disposing chooses 離開.
    /// </summary>
    sealed class ProgramRun : IDisposable
    {
        readonly Thread thread;

        public ProgramRun()
        {
            Program.formMain = null;
            thread = new Thread(() => typeof(Program).Assembly.EntryPoint.Invoke(null, null));
            thread.Start();
            Until(() => Program.formMain != null && Program.formMain.IsHandleCreated);
            Focus<FormMain>();
        }

        /// <summary>Waits until the window of this type has the focus.</summary>
        public void Focus<T>() where T : Form
        {
            Until(() => Ui(() => Form.ActiveForm is T));
        }

        /// <summary>Closes the focused window through the window manager, as its close box does.</summary>
        public static void CloseBox()
        {
            Process.Start(new ProcessStartInfo("xdotool", "key alt+F4") { UseShellExecute = false }).WaitForExit();
        }

        public T Ui<T>(Func<T> read)
        {
            return (T)Program.formMain.Invoke(read);
        }

        public void Do(Action act)
        {
            Program.formMain.Invoke(act);
        }

        /// <summary>The text of a control in the shown window of this type.</summary>
        public string Text<T>(string control) where T : Form
        {
            return Ui(() => Window<T>().Controls[control].Text);
        }

        /// <summary>Clicks the main window's menu item that has this text.</summary>
        public void Menu(string text)
        {
            Do(() => Item(Program.formMain.Menu.MenuItems, text).PerformClick());
        }

        static MenuItem Item(Menu.MenuItemCollection items, string text)
        {
            foreach (MenuItem item in items)
            {
                MenuItem found = item.Text == text ? item : Item(item.MenuItems, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The shown window of this type; call it on the program's thread.</summary>
        public static T Window<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single();
        }

        /// <summary>Names of the open windows that are none of the program's own, such as error boxes.</summary>
        public string[] OtherWindows()
        {
            return Ui(() => Application.OpenForms.Cast<Form>()
                .Where(f => !(f is FormMain || f is FormGps || f is FormApple))
                .Select(f => f.GetType().Name + ": " + f.Text).ToArray());
        }

        public bool Ended(int seconds)
        {
            return thread.Join(seconds * 1000);
        }

        public static void Until(Func<bool> condition, int seconds = 15, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out at line " + line);
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            if (thread.IsAlive) Menu("離開");
            Ended(10);
        }
    }
}

using System;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Runs Windows Forms code on a thread of its own (Xvfb gives the display), and closes a modal
    /// dialog as a user would: a timer in its message loop acts on it once it is open.
    /// </summary>
    static class Ui
    {
        static readonly object oneAtATime = new object();

        public static void Run(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            lock (oneAtATime)
            {
                thread.Start();
                thread.Join();
            }
            if (error != null)
                throw new Exception("On the UI thread: " + error.Message, error);
        }

        public static void WhenOpen<T>(Action<T> user) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form is T && form.Visible)
                    {
                        timer.Stop();
                        try { user((T)form); }
                        finally { form.Close(); }
                        return;
                    }
            };
            timer.Start();
        }
    }
}

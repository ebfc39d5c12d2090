using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace BrideBex.Tests
{
    /// <summary>
    /// Answers the modal dialogs a handler opens (FrmTamam, MessageBox, FrmRedAciklama...) as
    /// soon as they show, so the screens' handlers can be driven from a test. Each dialog's
    /// caption and texts are kept in Shown.
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Shown = new List<string>();
        // xunit runs tests on pool threads, and a Timer ticks only in its own thread's message loop.
        [ThreadStatic] static Timer timer;
        static Action<Form> cevap;

        /// <summary>
        /// From now on every modal dialog is handed to answer (or, by default, answered Yes/OK).
        /// </summary>
        public static void AutoAnswer(Action<Form> answer = null)
        {
            Shown.Clear();
            cevap = answer;
            if (timer != null) return;
            timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    Shown.Add(form.Text + " " + string.Join(" ", Texts(form)));
                    if (cevap != null) cevap(form);
                    if (form.IsDisposed || !form.Visible) continue;
                    Button evet = form.Controls.OfType<Button>().FirstOrDefault(b => new[] { "Yes", "Evet", "OK", "Tamam" }.Contains(b.Text));
                    if (evet != null) evet.PerformClick();
                    else { form.DialogResult = DialogResult.OK; form.Close(); }
                }
            };
            timer.Start();
        }

        static IEnumerable<string> Texts(Control control)
        {
            foreach (Control c in control.Controls)
            {
                if (c.Text != "") yield return c.Text;
                foreach (string t in Texts(c)) yield return t;
            }
        }
    }
}

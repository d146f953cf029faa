using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace WorldClock.Tests
{
    // Answers the modal dialogs an action opens, one step each, in the order they come up.
    internal static class Dialogs
    {
        // The text a dialog shows: a message box's message, else the texts of its controls.
        internal static string Text(Form form)
        {
            FieldInfo message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (message != null) return (string)message.GetValue(form);
            string text = "";
            foreach (Control c in form.Controls) text += c.Text + " ";
            return text;
        }

        // Runs the action; each modal dialog that comes up goes to the next step, and its text is kept.
        internal static List<string> Answer(Action action, params Action<Form>[] steps)
        {
            List<string> texts = new List<string>();
            Form last = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form top = null;
                foreach (Form form in Application.OpenForms)
                    if (form.Modal && form.Visible) top = form;
                if (top == null || top == last || texts.Count == steps.Length) return;
                last = top;
                texts.Add(Text(top));
                Action<Form> step = steps[texts.Count - 1];
                top.BeginInvoke((MethodInvoker)delegate { step(top); });
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return texts;
        }

        internal static void Close(Form form)
        {
            form.Close();
        }

        // Types the text into the dialog's text box (if given) and clicks the button.
        internal static void Click(Form form, string text, string button)
        {
            if (text != null)
                foreach (Control c in form.Controls)
                    if (c is TextBox) c.Text = text;
            ((Button)form.Controls.Find(button, true)[0]).PerformClick();
        }
    }
}

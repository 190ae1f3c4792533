using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives the forms as a user would: clicks a control through its own Click handlers and
    /// answers the modal dialogs that the click opens.
    /// </summary>
    static class Ui
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", Hidden).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Hidden).GetValue(owner);
        }

        /// <summary>
        /// Runs <paramref name="action"/> while a timer closes every message box it opens, keeping
        /// its text, and hands the first other modal form it opens to <paramref name="answer"/>.
        /// </summary>
        public static List<string> Run(Action action, Action<Form> answer = null)
        {
            var messages = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = form.GetType().GetField("msgbox_text", Hidden);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                        form.Close();
                    }
                    else if (answer != null && form.Modal)
                    {
                        Action<Form> reply = answer;
                        answer = null;
                        form.BeginInvoke((MethodInvoker)(() => reply(form)));
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        /// <summary>
        /// Answers a file dialog with <paramref name="fileName"/>.
        /// </summary>
        public static Action<Form> Choose(string fileName)
        {
            return form =>
            {
                All(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                All(form).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}

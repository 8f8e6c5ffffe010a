/*
 * Starts a Windows Forms app whose one window holds a single RebootSupportButton, then runs the
 * message loop until that window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalvaNia {
    internal static class Program {
        [STAThread]
        private static void Main() {
            Form form = new Form();
            form.Text = "CalvaNia Remote Support";
            form.ClientSize = new Size(264, 68);
            form.Controls.Add(new RebootSupportButton {
                Location = new Point(12, 12),
                Size = new Size(240, 44)
            });
            Application.Run(form);
        }
    }
}

/*
 * Starts the WinForms message loop with a borderless, centered form that holds the installer's
 * interface control.
 */
using System;
using System.Windows.Forms;

namespace Telnolia.AutoPack
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PackForm());
        }
    }

    /// <summary>
    /// 承载安装界面的无边框窗体
    /// </summary>
    public class PackForm : Form
    {
        public PackForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            UCInterface ucInterface = new UCInterface(this);
            //窗体与界面同大小(界面按字体缩放后)
            ClientSize = ucInterface.Size;
            // Fill docking comes after copying the size, so the form first takes the control's
            // size and the control then follows the form.
            ucInterface.Dock = DockStyle.Fill;
            Controls.Add(ucInterface);
        }
    }
}

/*
 * Starts the program: Main fixes the text-rendering default, then runs the one MyApplication. Its
 * framework calls OnCreateMainForm for main_frm, runs the message loop until that form closes and
 * saves settings on exit. MyForms hands out a single frmAbout and builds a new one once the last
 * is disposed. MySettingsProperty returns the shared settings.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace LandaTec.My
{
    // What Visual Basic's application framework generates for the project: the application that
    // starts main_frm, the default instances of the forms and the settings property.
    internal partial class MyApplication : WindowsFormsApplicationBase
    {
        [STAThread]
        internal static void Main(string[] args)
        {
            // Must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(UseCompatibleTextRendering);
            MyProject.Application.Run(args);
        }

        public MyApplication() : base(AuthenticationMode.Windows)
        {
            IsSingleInstance = false;
            EnableVisualStyles = true;
            SaveMySettingsOnExit = true;
            // Closing main_frm ends Run and so Main; other open forms do not keep the program
            // alive.
            ShutdownStyle = ShutdownMode.AfterMainFormCloses;
        }

        protected override void OnCreateMainForm()
        {
            MainForm = new main_frm();
        }
    }

    internal static class MyProject
    {
        internal static readonly MyApplication Application = new MyApplication();

        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private frmAbout m_frmAbout;

            public frmAbout frmAbout
            {
                get
                {
                    if (m_frmAbout == null || m_frmAbout.IsDisposed)
                    {
                        m_frmAbout = new frmAbout();
                    }
                    return m_frmAbout;
                }
            }
        }
    }

    internal static class MySettingsProperty
    {
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}

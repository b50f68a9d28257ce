/*
 * Blocks installing or removing the add-on while any process named like the host runs. The
 * installer host calls Install and OnBeforeUninstall. Each runs the base class first, then asks
 * IsPyroMarkApplicationRunning, and throws an InstallException with a formatted resource message
 * if a process is found.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;

namespace PyroMark.RAS_EXTInstallCA
{
    /// <summary>
    /// RunInstaller(true) lets installation tooling find this installer by reflection and run it.
    /// </summary>
    [RunInstaller(true)]
    public class CustomAction : Installer
    {
        /// <summary>
        /// The PyroMark Q24's process name.
        /// </summary>
        private const string PyroMarkProcessName = "PyroMark Q24";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        IContainer components;

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomAction"/> class, which customizes the installation process.
        /// </summary>
        public CustomAction()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Overrides the Installer.Install() method.
        /// </summary>
        /// <param name="stateSaver">An IDictionary used to save information needed to perform a commit, rollback, or uninstall operations.</param>
        public override void Install(IDictionary stateSaver)
        {
            base.Install(stateSaver);
            // The check runs after base.Install, so a thrown InstallException makes the whole
            // install step fail.
            if (IsPyroMarkApplicationRunning())
            {
                // The resource message's format placeholder receives the process name constant.
                string installationErrorMessage = string.Format(Messages.PlugInInstallation_ApplicationInUse_ErrorMessage, PyroMarkProcessName);
                throw new InstallException(installationErrorMessage);
            }
        }

        /// <summary>
        /// Overrides the Installer.OnBeforeUninstall() method.
        /// </summary>
        /// <param name="savedState">An IDictionary used to save information needed to perform a commit, rollback, or uninstall operations.</param>
        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            base.OnBeforeUninstall(savedState);
            // Throwing here, before the uninstall work runs, leaves the add-on installed.
            if (IsPyroMarkApplicationRunning())
            {
                string uninstallationErrorMessage = string.Format(Messages.PlugInUninstallation_ApplicationInUse_ErrorMessage, PyroMarkProcessName);
                throw new InstallException(uninstallationErrorMessage);
            }
        }

        /// <summary>
        /// Determines whether the PyroMark Q24 application is currently running.
        /// </summary>
        /// <returns>True if the PyroMark Q24 application is currently running, otherwise false.</returns>
        private static bool IsPyroMarkApplicationRunning()
        {
            // The name is matched without the ".exe" extension, and only processes on the local
            // machine are searched.
            Process[] processes = Process.GetProcessesByName(PyroMarkProcessName);
            // Any count above zero means running; two open instances give the same result as one.
            return processes.Length != 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, and managed objects must not be
            // touched then.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs last, after the container has been released.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion Component Designer generated code
    }
}

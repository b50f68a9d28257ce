/*
 * Runs the installer's Install and OnBeforeUninstall steps by reflection, each with an empty state
 * table. They must go on when no process carries the host's name and throw InstallException naming
 * the host when one does. A copied sleep executable stands in for the host.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Xunit;

// Job 7: the custom action's Install and OnBeforeUninstall, called as installutil calls them.
public class CustomActionTests
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// The installer type is found by its simple name in the loaded installer assembly, so a second
    /// type with that name would make Single fail.
    /// </summary>
    static readonly Type Action = Assembly.Load("RAS_EXTInstallCA").GetTypes().Single(t => t.Name == "CustomAction");
    // The host's process name: the one constant of CustomAction.
    static readonly string HostName = (string)Action.GetFields(Any).Single(f => f.IsLiteral).GetRawConstantValue();

    static void Call(string method)
    {
        var action = (Installer)Activator.CreateInstance(Action);
        // Reflection wraps the method's exception in TargetInvocationException, so the inner one
        // is rethrown with its stack kept, letting Assert.Throws see the InstallException itself.
        try { Action.GetMethod(method, Any).Invoke(action, new object[] { new Hashtable() }); }
        catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
    }

    [Theory, InlineData("Install"), InlineData("OnBeforeUninstall")]
    public void GoesOnWhileTheHostIsNotRunning(string method)
    {
        Assert.Empty(Process.GetProcessesByName(HostName));
        Call(method);
    }

    [Theory, InlineData("Install"), InlineData("OnBeforeUninstall")]
    public void RefusesWhileTheHostRuns(string method)
    {
        // A fresh random folder lets the copy take the host's exact file name without clashing
        // with earlier runs.
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        string exe = Path.Combine(dir, HostName);
        // The process name comes from the executable's file name, so this copy of sleep is listed
        // under the host's name while it waits its 60 seconds.
        File.Copy("/bin/sleep", exe);
        using (Process host = Process.Start(new ProcessStartInfo(exe, "60") { UseShellExecute = false }))
        {
            try
            {
                Assert.Single(Process.GetProcessesByName(HostName));
                // The finally block kills the copy and waits for it before deleting the folder, so
                // a failing assertion leaves no process or files behind.
                Assert.Contains(HostName, Assert.Throws<InstallException>(() => Call(method)).Message);
            }
            finally { host.Kill(); host.WaitForExit(); Directory.Delete(dir, true); }
        }
    }
}

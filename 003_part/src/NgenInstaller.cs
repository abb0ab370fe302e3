/*
 * Generates a native image for the application's UI executable once setup commits, and removes it
 * on uninstall. Both overrides run the base step first, then call NGen, which runs the runtime's
 * ngen.exe hidden, with no shell, against that executable.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.ComponentModel;

[RunInstaller(true)]
public class NgenInstaller : Installer
{
    #region Installer overrides

    public override void Commit(IDictionary savedState)
    {
        base.Commit(savedState);

        NGen();
    }

    public override void Uninstall(IDictionary savedState)
    {
        base.Uninstall(savedState);

        NGen(true);
    }
    #endregion

    #region private

    private void NGen(bool uninstall = false)
    {
        var path = RuntimeEnvironment.GetRuntimeDirectory();
        var filePath = Path.Combine(path, "ngen.exe");

        // The executable is expected in the same folder as the assembly whose path the install
        // context supplies.
        var fi = Path.GetDirectoryName(Context.Parameters["assemblypath"]);
        var asmPath = Path.Combine(fi, "Draverix.Revisal.UI.exe");

        // Start the NGen process
        Process p;
        p = Process.Start(new ProcessStartInfo
        {
            FileName = filePath,
            Arguments = (uninstall
                       ? "uninstall"
                       : "install") + " \"" + asmPath + "\"",
            UseShellExecute = false,
            CreateNoWindow = true
        });
        // The wait is 600000 ms, ten minutes; on timeout the method returns while ngen keeps
        // running.
        p.WaitForExit(600000);
    }
    #endregion
}

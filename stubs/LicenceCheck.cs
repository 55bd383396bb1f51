// Stand-ins for the three outside pieces of the licence check in Global.SetApplicationState:
// the maker's licence checksum, the hard-drive probe and the WMI machine-id query.
// The check stays in force: Checksum confirms no stored value, and the two probes report this
// machine's own identifiers, never a value chosen to match.
using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// The maker's licence checksum. Its algorithm is not in the code, so this stand-in computes
/// none: every call returns a fresh random number. No stored value can be made to meet the
/// machine hash, so a stored registration is not confirmed.
/// </summary>
public static class Checksum
{
    public static uint Compute(string value)
    {
        byte[] bytes = new byte[4];
        using (RandomNumberGenerator random = RandomNumberGenerator.Create())
        {
            random.GetBytes(bytes);
        }
        return BitConverter.ToUInt32(bytes, 0);
    }
}

/// <summary>
/// Identifies the drive that holds the application: ID is the file-system ID the kernel reports
/// for it (`stat -f -c %i`), or null where that cannot be read.
/// </summary>
public sealed class HardDriveProbe
{
    public string ID { get; private set; }

    public static HardDriveProbe CreateDriveInfo()
    {
        HardDriveProbe probe = new HardDriveProbe();
        try
        {
            ProcessStartInfo start = new ProcessStartInfo("stat", "-f -c %i \"" + AppDomain.CurrentDomain.BaseDirectory + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process stat = Process.Start(start))
            {
                string id = stat.StandardOutput.ReadToEnd().Trim();
                stat.WaitForExit();
                probe.ID = (stat.ExitCode == 0 && id.Length > 0) ? id : null;
            }
        }
        catch (Exception)
        {
        }
        return probe;
    }
}

/// <summary>
/// Stands for the WMI query of the machine id (System.Management's searcher throws under Mono).
/// The query and property names are hidden strings and are not interpreted: the result is this
/// machine's own id from the systemd or D-Bus machine-id file, or null when there is none.
/// </summary>
public static class MachineIdQuery
{
    public static string Run(string query, string property)
    {
        foreach (string path in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
        {
            if (File.Exists(path))
            {
                string id = File.ReadAllText(path).Trim();
                if (id.Length > 0)
                {
                    return id;
                }
            }
        }
        return null;
    }
}

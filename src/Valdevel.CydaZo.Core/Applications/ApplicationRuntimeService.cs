/*
 * Checks whether an application launched as an executable has a running process. It finds
 * processes by the executable's file name, then compares each process's main module path with the
 * application's path.
 */
using System.Diagnostics;

namespace Valdevel.CydaZo.Core.Applications;

public class ApplicationRuntimeService : IApplicationRuntimeService
{
    public bool IsRunning(Application application)
    {
        // URL entries and entries that are not launchable are never reported as running.
        if (application.LaunchMode != LaunchMode.Exe || !application.IsLaunchable)
        {
            return false;
        }

        var executableName = Path.GetFileNameWithoutExtension(application.Path);

        if (string.IsNullOrWhiteSpace(executableName))
        {
            return false;
        }

        // GetProcessesByName takes the name without its extension, so a path ending in "tool.exe"
        // searches for "tool".
        var processes = Process.GetProcessesByName(executableName);

        foreach (var process in processes)
        {
            // Reading MainModule can throw for processes that cannot be inspected. The empty catch
            // skips such a process and moves on to the next one.
            try
            {
                // Disposes each process that is inspected. A match disposes the remaining
                // processes before it returns.
                using (process)
                {
                    var processPath = process.MainModule?.FileName;

                    if (processPath is null)
                    {
                        continue;
                    }

                    // Both paths pass through GetFullPath and are compared ignoring case, so a
                    // same-named executable in another folder does not count.
                    if (string.Equals(Path.GetFullPath(application.Path), Path.GetFullPath(processPath), StringComparison.OrdinalIgnoreCase))
                    {
                        Array.ForEach(processes, other => other.Dispose());
                        return true;
                    }
                }
            }
            catch
            {
            }
        }

        return false;
    }
}

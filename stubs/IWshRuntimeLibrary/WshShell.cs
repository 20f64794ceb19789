// Stand-in for the Windows Script Host object model (IWshRuntimeLibrary: WshShell, WshShellClass,
// WshShortcut). CreateShortcut returns a shortcut object; Save writes its properties to the .lnk
// path as "name=value" lines (the real host writes a Windows shell link).
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string Arguments { get; set; }
        string Description { get; set; }
        string FullName { get; }
        string TargetPath { get; set; }
        int WindowStyle { get; set; }
        string WorkingDirectory { get; set; }
        void Save();
    }

    public interface WshShortcut : IWshShortcut
    {
    }

    public interface IWshShell
    {
        object CreateShortcut(string PathLink);
    }

    public interface WshShell : IWshShell
    {
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new Shortcut { FullName = PathLink };
        }

        private class Shortcut : WshShortcut
        {
            public string Arguments { get; set; } = string.Empty;
            public string Description { get; set; } = string.Empty;
            public string FullName { get; set; }
            public string TargetPath { get; set; } = string.Empty;
            public int WindowStyle { get; set; } = 1;
            public string WorkingDirectory { get; set; } = string.Empty;

            public void Save()
            {
                File.WriteAllLines(this.FullName, new[]
                {
                    "TargetPath=" + this.TargetPath, "Arguments=" + this.Arguments, "WorkingDirectory=" + this.WorkingDirectory,
                    "Description=" + this.Description, "WindowStyle=" + this.WindowStyle
                });
            }
        }
    }
}

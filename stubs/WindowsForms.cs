// Stand-in for the Windows Forms members that the game names; Windows Forms is not in .NET off
// Windows. Application.StartupPath is the program's folder; the cursor types are used only by the
// custom-cursor lines, which run only on Windows.
using System.IO;

namespace System.Windows.Forms
{
    public static class Application
    {
        public static string StartupPath
        {
            get { return AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar); }
        }
    }

    public class Cursor
    {
        IntPtr handle;
        bool ownHandle;

        public Cursor(IntPtr handle)
        {
            this.handle = handle;
        }
    }

    public class Control
    {
        public Cursor Cursor { get; set; }

        public static Control FromHandle(IntPtr handle)
        {
            return new Form();
        }
    }

    public class Form : Control
    {
    }
}

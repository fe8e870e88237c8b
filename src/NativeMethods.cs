/*
 * Loads a cursor file through user32 and wraps the returned handle in a Windows Forms Cursor,
 * which is then set to own that handle.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
namespace ZenneNo
{
    internal static class NativeMethods
    {
        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr LoadCursorFromFile(string path);

        public static Cursor LoadCustomCursor(string path)
        {
            IntPtr hCursor = LoadCursorFromFile(path);
            // A zero handle means loading failed; the Win32Exception picks up the error code,
            // since SetLastError is enabled.
            if (hCursor == IntPtr.Zero) throw new Win32Exception();
            var cursor = new Cursor(hCursor);
            // Note: force the cursor to own the handle so it gets released properly
            var fi = typeof(Cursor).GetField("ownHandle", 
                BindingFlags.NonPublic | BindingFlags.Instance);
            fi.SetValue(cursor, true);
            return cursor;
        }
    }
}

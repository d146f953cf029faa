/*
 * Starts the world clock as a single instance. Main looks for a top-level window with a fixed
 * title. If one exists, it sends that window a user message and exits. Otherwise it saves the
 * local culture, switches the thread to en-US and runs a new main form. The form receives the
 * assembly version and whether the first argument was "-s". GetWindowFromTitle walks the desktop's
 * child windows in Z order, comparing each title exactly.
 */
using System;
using System.Text;

namespace PrilaZo.SyriTor
{
    public class MainCls
    {
        /// <summary>
        /// Win32 GetWindow command that yields the first child, here the top of the desktop's
        /// top-level windows.
        /// </summary>
        private const uint GW_CHILD = 5;

        private const uint GW_HWNDNEXT = 2;

        private const int WM_USER = 1024;

        /// <summary>
        /// Equals WM_USER + 1; it is the only message sent to an already running instance.
        /// </summary>
        private const int WM_USER_01 = 1025;

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
        public static extern System.IntPtr GetDesktopWindow();

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindow")]
        public static extern System.IntPtr GetWindow(System.IntPtr hWnd, uint uCmd);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowText")]
        public static extern int GetWindowText(System.IntPtr hwnd, System.Text.StringBuilder lpString, int nMaxCount);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern uint SendMessage(System.IntPtr hWnd, uint Msg, uint wParam, uint lParam);

        /// <summary>
        /// Returns the first window whose title equals title with a case-sensitive comparison, or
        /// IntPtr.Zero if the desktop has no children or nothing matches.
        /// </summary>
        static System.IntPtr GetWindowFromTitle(string title)
        {
            System.IntPtr desktop = GetDesktopWindow();
            System.IntPtr hWnd = GetWindow(desktop, GW_CHILD);
            if (hWnd == System.IntPtr.Zero)
            {
                return System.IntPtr.Zero;
            }
            string windowTitle = null;
            // Titles are read into this buffer, so a longer window title is truncated by
            // GetWindowText.
            System.Text.StringBuilder sb = new StringBuilder(999);
            GetWindowText(hWnd, sb, sb.Capacity + 1);
            windowTitle = sb.ToString();
            while (windowTitle != title)
            {
                // Reaching the end of the sibling list yields Zero, which breaks the loop and
                // becomes the result.
                hWnd = GetWindow(hWnd, GW_HWNDNEXT);
                if (hWnd == System.IntPtr.Zero)
                {
                    break;
                }
                GetWindowText(hWnd, sb, sb.Capacity + 1);
                windowTitle = sb.ToString();
            }
            return hWnd;
        }

        [STAThread]
        static void Main(params string[] args)
        {
            bool autoStart = false;
            // Only the first argument is inspected, and it must be exactly "-s".
            if (args.Length != 0)
            {
                if (args[0] == "-s")
                {
                    autoStart = true;
                }
            }

            string windowName = "Caldevo Worldclock MainForm";
            System.IntPtr mainHandle = GetWindowFromTitle(windowName);

            if (mainHandle != System.IntPtr.Zero)
            {
                SendMessage(mainHandle, (uint)WM_USER_01, 0, 0);
            }
            else
            {
                // The user's culture is kept before the thread is forced to en-US.
                PrilaZo.Uni.Utils01.localCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");

                System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

                PrilaZo.WorldClockMain.MainForm mainForm1 = new PrilaZo.WorldClockMain.MainForm();
                // Init runs before Application.Run shows the form and starts its message loop.
                mainForm1.Init(ver, autoStart);

                System.Windows.Forms.Application.Run(mainForm1);
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Text;
using Brimerix.UiCommon;

namespace Brimerix.WebPhoneClient
{
    /// <summary>
    /// A message-only window that marks the running instance: its class is the instance name and
    /// its caption names the instance's flavor (its executable). A second instance finds it, posts
    /// what it was started for, and the window hands that on as the activation the first instance
    /// acts on.
    /// </summary>
    public class SingleInstanceIpcWindow
    {
        public enum ActivationType
        {
            Default,
            Startup,
            Quitship,
            ActivateQuit,
            ActivateBackground,
            ActivateForeground,
        }

        public delegate void OnActivate(ActivationType activationType);

        /// <summary>
        /// A string another process sent with WM_COPYDATA, and the type it sent with it.
        /// </summary>
        public event Action<long, string> OnStringMessage;

        private const string CAPTION_PREFIX = "SingletonInstance ";
        private const uint WM_COPYDATA = 0x004A;
        private const uint WM_ACTIVATE_INSTANCE = 0x8001; // WM_APP + 1
        private static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);

        private static string _className;

        private readonly OnActivate _onActivate;
        private readonly WndProc _wndProc;
        private IntPtr _hwnd;

        private delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WNDCLASS
        {
            public uint style;
            public WndProc lpfnWndProc;
            public int cbClsExtra;
            public int cbWndExtra;
            public IntPtr hInstance;
            public IntPtr hIcon;
            public IntPtr hCursor;
            public IntPtr hbrBackground;
            public string lpszMenuName;
            public string lpszClassName;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern ushort RegisterClass(ref WNDCLASS wndClass);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern bool UnregisterClass(string className, IntPtr hInstance);

        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern IntPtr CreateWindowEx(uint exStyle, string className, string windowName, uint style, int x, int y,
            int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern IntPtr DefWindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindowEx(IntPtr parent, IntPtr childAfter, string className, string windowName);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetWindowText(IntPtr hWnd, StringBuilder text, int maxCount);

        [DllImport("user32.dll", EntryPoint = "PostMessage", SetLastError = true)]
        private static extern bool PostMessageNative(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private SingleInstanceIpcWindow(OnActivate onActivate)
        {
            _onActivate = onActivate;
            _wndProc = WindowProc;
        }

        private static string Caption => CAPTION_PREFIX + Environment.ProcessPath;

        private static IntPtr Instance => Marshal.GetHINSTANCE(typeof(SingleInstanceIpcWindow).Module);

        /// <summary>
        /// Creates the window of the instance called name. Returns null when another instance
        /// already has one. sameFlavor tells whether the instance that has it, this one when the
        /// window is created here, runs the same executable, and so acts on what
        /// NotifySecondInstance sends it.
        /// </summary>
        public static SingleInstanceIpcWindow CreateInstanceWindow(string name, OnActivate onActivate, out bool sameFlavor)
        {
            _className = name;
            sameFlavor = true;

            IntPtr existing = FindWindowEx(HWND_MESSAGE, IntPtr.Zero, name, null);
            if (existing != IntPtr.Zero)
            {
                sameFlavor = GetCaption(existing) == Caption;
                Logger.Log($"another instance is running, sameFlavor={sameFlavor}");
                return null;
            }

            var window = new SingleInstanceIpcWindow(onActivate);
            var wndClass = new WNDCLASS { lpfnWndProc = window._wndProc, hInstance = Instance, lpszClassName = name };
            if (RegisterClass(ref wndClass) == 0)
            {
                Logger.Log(level_enum.err, $"RegisterClass failed, error={Marshal.GetLastWin32Error()}");
            }

            window._hwnd = CreateWindowEx(0, name, Caption, 0, 0, 0, 0, 0, HWND_MESSAGE, IntPtr.Zero, Instance, IntPtr.Zero);
            Logger.Log($"created instance window {window._hwnd:X8}");
            return window;
        }

        /// <summary>
        /// Tells the running instance how this one was started.
        /// </summary>
        public static void NotifySecondInstance(ActivationType activationType)
        {
            IntPtr existing = FindWindowEx(HWND_MESSAGE, IntPtr.Zero, _className, null);
            bool posted = PostMessage(existing, WM_ACTIVATE_INSTANCE, new IntPtr((int)activationType), IntPtr.Zero);
            Logger.Log($"activation={activationType}, posted={posted}");
        }

        /// <summary>
        /// Calls action with each message-only window of the given class, those of other processes
        /// included.
        /// </summary>
        public static void InvokeOnAnotherWindow(string className, Action<IntPtr> action)
        {
            IntPtr hwnd = IntPtr.Zero;
            while ((hwnd = FindWindowEx(HWND_MESSAGE, hwnd, className, null)) != IntPtr.Zero)
            {
                action(hwnd);
            }
        }

        public static bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            return PostMessageNative(hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// Destroys the window, so that another instance can take the name.
        /// </summary>
        public void Close()
        {
            DestroyWindow(_hwnd);
            UnregisterClass(_className, Instance);
            _hwnd = IntPtr.Zero;
        }

        private static string GetCaption(IntPtr hwnd)
        {
            var caption = new StringBuilder(1024);
            GetWindowText(hwnd, caption, caption.Capacity);
            return caption.ToString();
        }

        /// <summary>
        /// A second instance sends how it was started; the first acts on it as an activation: a
        /// start in the background keeps the client in the background, a plain start brings it to
        /// the foreground, and a start to quit quits.
        /// </summary>
        private static ActivationType Translate(ActivationType received)
        {
            switch (received)
            {
                case ActivationType.Startup:
                    return ActivationType.ActivateBackground;
                case ActivationType.Default:
                    return ActivationType.ActivateForeground;
                case ActivationType.Quitship:
                    return ActivationType.ActivateQuit;
                default:
                    return received;
            }
        }

        private IntPtr WindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
        {
            if (msg == WM_ACTIVATE_INSTANCE)
            {
                _onActivate?.Invoke(Translate((ActivationType)wParam.ToInt32()));
                return IntPtr.Zero;
            }

            if (msg == WM_COPYDATA)
            {
                var data = Marshal.PtrToStructure<COPYDATASTRUCT>(lParam);
                OnStringMessage?.Invoke(data.dwData.ToInt64(), Marshal.PtrToStringUni(data.lpData, data.cbData / 2));
                return new IntPtr(1);
            }

            return DefWindowProc(hWnd, msg, wParam, lParam);
        }
    }
}

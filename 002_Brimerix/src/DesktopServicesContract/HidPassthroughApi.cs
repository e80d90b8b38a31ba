/*
 * String constants for three classes, InputCapturer, InputSender and RemoteCursorAnalyzer, which
 * are listed in the nested Class struct. Func holds ten function names covering capture, sending,
 * the cursor analyzer and settings such as shortcut and priorities. Event holds two change
 * notifications, and the remaining structs hold key names for sending state, a keyboard shortcut
 * and a cursor move function.
 */
namespace Brimerix.DesktopServicesContract
{
    public class HidPassthroughApi
    {
        public struct Func
        {
            public const string StartCapturing = "StartCapturing";
            public const string StopCapturing = "StopCapturing";
            public const string AllowSending = "AllowSending";
            public const string StopSendingMouse = "StopSendingMouse";
            public const string StartCursorAnalyzer = "StartCursorAnalyzer";
            public const string StopCursorAnalyzer = "StopCursorAnalyzer";
            public const string SetCursorAlgorithm = "SetCursorAlgorithm";
            public const string SetCursorPlane = "SetCursorPlane";
            public const string SetKeyboardShortcut = "SetKeyboardShortcut";
            public const string SetPriorities = "SetPriorities";
        }

        public struct Event
        {
            public const string SendingKeyboardChanged = "SendingKeyboardChanged";
            public const string SendingMouseChanged = "SendingMouseChanged";
        }

        /// <summary>
        /// A single key, Sending, is defined here, and it is kept apart from the two Event names
        /// above.
        /// </summary>
        public struct InputSendingParams
        {
            public const string SendingKey = "Sending";
        }

        /// <summary>
        /// Three modifier keys and a KeyCode key, each a separate name, so a shortcut is described
        /// by up to four values.
        /// </summary>
        public struct KeyboardShortcutParams
        {
            public const string Shift = "Shift";
            public const string Control = "Control";
            public const string Alt = "Alt";
            public const string KeyCode = "KeyCode";
        }

        public struct Class
        {
            public const string InputCapturer = "InputCapturer";
            public const string InputSender = "InputSender";
            public const string RemoteCursorAnalyzer = "RemoteCursorAnalyzer";
        }

        /// <summary>
        /// Eight key names: the coefficients ACoeff, BCoeff and CCoeff, an X range given by XMin
        /// and XMax, and the remote width, height and scale.
        /// </summary>
        public struct MoveFuncParams
        {
            public const string ACoeff = "ACoeff";
            public const string BCoeff = "BCoeff";
            public const string CCoeff = "CCoeff";
            public const string XMin = "XMin";
            public const string XMax = "XMax";
            public const string RemoteWidth = "RemoteWidth";
            public const string RemoteHeight = "RemoteHeight";
            public const string RemoteScale ="RemoteScale";
        }
    }
}

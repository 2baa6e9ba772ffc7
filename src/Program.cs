/*
 * Sends the trimmed first command-line argument as a WM_COPYDATA message to the window titled
 * "HiddenEventWindow", logging to a file under the local application data folder. Main builds the
 * shared static logger first, and every later log call uses null-conditional access because
 * creation can fail and leave it null. Each branch of Main ends with a five-second pause before
 * the process exits.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using IXVEVO.ExternalControl.Log;
using System.Diagnostics.Tracing;

namespace IXVEVO.ExternalDisplayControl.Scheduler
{
    class Program
    {

        /// <summary>
        /// used to send a message to main application through WMCOPYDATA windows message
        /// </summary>

        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Application-defined tag read by the receiver; Main sets it to 100.
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// Byte length of lpData including its terminating null character.
            /// </summary>
            public int cbData;
            /// <summary>
            /// Marshalled as a null-terminated single-byte string, so the receiver gets ANSI text
            /// rather than UTF-16.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        private static ILogger logger;
        [DllImport("user32.dll")]
        public static extern IntPtr FindWindowEx(IntPtr hwndParent,
                                                IntPtr hwndChildAfter,
                                                 string lpszClass,
                                                 string lpszWindow);

        [DllImport("User32.dll")]
        public static extern int FindWindow(String strClassName, String strWindowName);

        [DllImportAttribute("User32.dll")]
        public static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        [DllImportAttribute("User32.dll")]
        public static extern int PostMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);

        const int WmCopyData = 0x004A;

        private const string LogPath = "\\IXVEVO\\IXVEVO External Control";
        private const string LogFileName = "HPSchedulerLog.log";
        private const string ReceiverWindowName = "HiddenEventWindow";


       
        static void Main(string[] args)
        {
            try
            {
                CreateLogger();

                if (args != null && args.Any())
                {
                    // A null class name matches by window title alone; the call returns 0 when no
                    // such window exists.
                    Int32 receiverWindow = FindWindow(null, ReceiverWindowName);
                    var message = args[0].Trim();
                    logger?.WriteLog(EventLevel.Informational, "Scheduler::Main - Message to be send : " + message);
                    var messageBytes = Encoding.Default.GetBytes(message);
                    COPYDATASTRUCT cds;
                    cds.dwData = (IntPtr)100;
                    cds.lpData = message;
                    // The extra byte covers the null terminator, e.g. "run" encodes to 3 bytes,
                    // giving cbData 4.
                    cds.cbData = messageBytes.Length + 1;
                    var SendMessageRetVal = -1;

                    // send the message through WM_CopyData Message
                    SendMessageRetVal = SendMessage(receiverWindow, WmCopyData, 0, ref cds);
                    logger?.WriteLog(EventLevel.Informational, $"Scheduler::Main - Successfully send the message to window : {ReceiverWindowName}, Return val : {SendMessageRetVal}");
                    System.Threading.Thread.Sleep(5000);
                }
                else
                {
                    logger?.WriteLog(EventLevel.Warning, "Scheduler::Main - Argument is null");
                    System.Threading.Thread.Sleep(5000);
                }
            }
            catch (Exception ex)
            {
                logger?.LogException(ex);
                System.Threading.Thread.Sleep(5000);
            }
        }

        private static void CreateLogger()
        {
            try
            {
                var loglevel = EventLevel.LogAlways;
                // GetFolderPath returns no trailing separator, which is why LogPath begins with a
                // backslash.
                logger = new FileLogger(Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + LogPath, LogFileName, loglevel, true);

            }
            catch (Exception ex)
            {
                // The constructor threw before assigning the field, so on this first creation
                // logger is still null and the warning is not written.
                logger?.WriteLog(EventLevel.Warning, "Scheduler::CreateLogger - " + ex.Message);
            }
        }
    }
}

/*
 * Logs method entry, exit and formatted messages through a shared TraceSource, and gives WinForms
 * controls the system colours. The entry overload that takes a format passes the method name,
 * prefixed with "Enter ", to TraceCode. TraceCode checks the source's switch before building the
 * message.
 */
using System.Diagnostics;

namespace Siemens.OPC.ScoutDotNet.Common
{
    /// <summary>
    /// Writes code traces through System.Diagnostics. A source is silent until the application
    /// configuration gives it a switch level and a listener.
    /// </summary>
    public static class CustomTrace
    {
        public static readonly TraceSource BrowseControl = new TraceSource("BrowseControl");

        public static void TraceCodeEntry(TraceSource source, TraceEventType eventType, int id, string method)
        {
            source.TraceEvent(eventType, id, "Enter {0}", method);
        }

        public static void TraceCodeEntry(TraceSource source, TraceEventType eventType, int id, string method, string format, params object[] args)
        {
            // With method "Load", format "x={0}" and argument 3, TraceCode writes "Enter Load:
            // x=3".
            TraceCode(source, eventType, id, "Enter " + method, format, args);
        }

        public static void TraceCode(TraceSource source, TraceEventType eventType, int id, string method, string format, params object[] args)
        {
            // The switch check skips string.Format when the level is off. When the level is on, a
            // format that asks for more arguments than args holds makes string.Format throw
            // FormatException.
            if (source.Switch.ShouldTrace(eventType))
                source.TraceEvent(eventType, id, "{0}: {1}", method, string.Format(format, args));
        }

        public static void TraceCodeExit(TraceSource source, TraceEventType eventType, int id, string method)
        {
            source.TraceEvent(eventType, id, "Exit {0}", method);
        }
    }

    public static class FormInitializer
    {
        /// <summary>
        /// Gives the control the system's control colours.
        /// </summary>
        public static void InitializeControlColors(System.Windows.Forms.Control control)
        {
            // SystemColors values follow the current system colour scheme rather than fixed
            // colours.
            control.BackColor = System.Drawing.SystemColors.Control;
            control.ForeColor = System.Drawing.SystemColors.ControlText;
        }
    }
}

/*
 * Runs the S7 new-item panel on its own in a window. Its properties come from the command line: a
 * type, an optional header and an optional object length. Whenever the entry is incomplete, it
 * prints the missing step to the console, and whenever it is complete, it prints the address.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Siemens.OPC.ScoutDotNet.BrowseControls.NewItemDefinition;

namespace Example
{
    /// <summary>
    /// The host's part: Program OBJECTTYPE HEADER [OBJECTLENGTH], with 2 S7, 3 BRCV, 4 BSEND, 7 TC.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            // A missing or non-numeric first argument throws here, before any window opens.
            var properties = new Dictionary<string, object>
            {
                { "object type", int.Parse(args[0]) },
                { "header for new definition", args.Length > 1 ? args[1] : "" },
            };
            if (args.Length > 2)
                properties.Add("object length", int.Parse(args[2]));
            // Only ids 602 and 612 are given, so any other caption the panel looks up is not in
            // this dictionary.
            var uiStrings = new Dictionary<int, string> { { 602, "Bit Number" }, { 612, "String length" } };

            var control = new NewItemDefinition_S7();
            control.SettingsInvalid += () => Console.WriteLine(control.State);
            control.SettingsValid += () => Console.WriteLine("Address: " + control.Address);
            // The handlers are attached before Initialize, so any event that Initialize raises is
            // printed too.
            control.Initialize("", properties, uiStrings);

            var form = new Form { Text = "New item definition", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            form.Controls.Add(control);
            Application.Run(form);
        }
    }
}

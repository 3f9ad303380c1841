/*
 * Loads settings from a folder into a SettingsDialog, shows it modally, saves back to that folder
 * only on OK, then prints the dialog's values.
 */
using System;
using System.IO;
using WpfUtils;

namespace Example
{
    /// <summary>
    /// The host's part: fills SettingsDialog from a folder, shows it and saves it on OK.
    /// </summary>
    class Program
    {
        /// <summary>
        /// WPF windows need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var folder = args.Length > 0 ? args[0] : Path.Combine(Environment.CurrentDirectory, "settings");
            var dialog = new SettingsDialog();
            dialog.Load(folder);
            // ShowDialog returns a nullable bool, so a cancelled or closed dialog skips the save.
            if (dialog.ShowDialog() == true)
            {
                dialog.Save(folder);
            }
            // Printed whether or not the dialog was confirmed.
            Console.WriteLine("AdjacencySeparationTolerance: " + dialog.AdjacencySeparationTolerance);
            Console.WriteLine("AdjacencyAngularTolerance: " + dialog.AdjacencyAngularTolerance);
            Console.WriteLine("ImportGbxmlShadeSurfaces: " + dialog.ImportGbxmlShadeSurfaces);
            Console.WriteLine("MergeAllowed: " + dialog.MergeAllowed);
            Console.WriteLine("ExportComplexity: " + SettingsDialog.ExportComplexity);
        }
    }
}

namespace ExportExample
{
    using System;
    using System.IO;
    using BrataRex;

    /// <summary>
    /// Opens the export dialog the way the program it belongs to does.
    /// Usage: ExportExample.exe SETTINGS_FOLDER [SOURCE_FOLDER [SECOND_SOURCE_FOLDER]]
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Global.aPath = args[0].TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (args.Length > 1)
            {
                Global.ePath = args[1];
            }
            if (args.Length > 2)
            {
                Global.ePath1 = args[2];
            }
            new Form9().ShowDialog();
        }
    }
}

namespace BrataRex
{
    /// <summary>
    /// Values the export dialog shares with the rest of the program.
    /// </summary>
    public static class Global
    {
        /// <summary>The settings folder, ending in a directory separator; romopt.ini lives there.</summary>
        public static string aPath = "";
        /// <summary>The first source folder.</summary>
        public static string ePath = "";
        /// <summary>The second source folder.</summary>
        public static string ePath1 = "";
        /// <summary>The name handed to and from the rename dialog.</summary>
        public static string txtname = "";
    }
}

namespace BrataRex
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Lists the files of a folder.
    /// </summary>
    public class ListFiles
    {
        /// <summary>
        /// Returns the full paths of the files in path, with subFolders also those below it,
        /// sorted by name as a folder listing on Windows comes.
        /// </summary>
        public List<string> GetFileList(string path, bool subFolders)
        {
            List<string> list = new List<string>(Directory.GetFiles(path, "*", subFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
            list.Sort(StringComparer.OrdinalIgnoreCase);
            return list;
        }
    }
}

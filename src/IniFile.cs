namespace Ini
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Reads and writes a profile (.ini) file as text, the way Windows profile files behave:
    /// section and key names match without regard to case, and a write leaves every other line as it was.
    /// </summary>
    public class IniFile
    {
        private string path;

        public IniFile(string INIPath)
        {
            this.path = INIPath;
        }

        /// <summary>
        /// Sets Key in Section: an existing key is replaced in place, a new key goes to the end
        /// of its section, and a missing section is added at the end of the file.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            List<string> lines = File.Exists(this.path) ? new List<string>(File.ReadAllLines(this.path)) : new List<string>();
            int end;
            int index = this.FindKey(lines, Section, Key, out end);
            if (index >= 0)
            {
                lines[index] = Key + "=" + Value;
            }
            else
            {
                if (end < 0)
                {
                    lines.Add("[" + Section + "]");
                    end = lines.Count;
                }
                lines.Insert(end, Key + "=" + Value);
            }
            File.WriteAllLines(this.path, lines);
        }

        /// <summary>
        /// Returns the trimmed text after the first '=' of Key in Section, or "" when the file,
        /// the section or the key is missing.
        /// </summary>
        public string IniReadValue(string Section, string Key)
        {
            if (!File.Exists(this.path))
            {
                return "";
            }
            List<string> lines = new List<string>(File.ReadAllLines(this.path));
            int end;
            int index = this.FindKey(lines, Section, Key, out end);
            if (index < 0)
            {
                return "";
            }
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        /// <summary>
        /// Returns the line of Key in the first section named Section, or -1; end is the index
        /// after the section's last non-blank line, or -1 when there is no such section.
        /// </summary>
        private int FindKey(List<string> lines, string Section, string Key, out int end)
        {
            end = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.IndexOf(']') > 0)
                {
                    if (end >= 0)
                    {
                        break;
                    }
                    if (string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), Section, StringComparison.OrdinalIgnoreCase))
                    {
                        end = i + 1;
                    }
                }
                else if (end >= 0 && line.Length > 0)
                {
                    end = i + 1;
                    if (line.IndexOf('=') >= 0 && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), Key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
            return -1;
        }
    }
}

/*
 * Checks IniFile against real files in a temporary path: lookups that miss give an empty string,
 * names match without case, and writes keep comments and blank lines.
 */
namespace BrataRex.Tests
{
    using System;
    using System.IO;
    using Ini;
    using Xunit;

    public class IniFileTests
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");

        [Fact]
        public void ReadingGivesEmptyWhenFileSectionOrKeyIsMissingAndMatchesNamesWithoutCase()
        {
            IniFile file = new IniFile(this.path);
            Assert.Equal("", file.IniReadValue("Game", "Notes"));
            // The key is trimmed and the value is everything after the first '=', trimmed, so this
            // line reads as a = b.
            File.WriteAllLines(this.path, new[] { "[Game]", " Notes = a = b ", "[Other]", "region=EU" });
            Assert.Equal("a = b", file.IniReadValue("GAME", "notes"));
            Assert.Equal("", file.IniReadValue("Game", "region"));
            Assert.Equal("", file.IniReadValue("None", "Notes"));
        }

        [Fact]
        public void WritingCreatesTheFileReplacesInPlaceAndAddsKeysAndSectionsAtTheirEnd()
        {
            IniFile file = new IniFile(this.path);
            file.IniWriteValue("Global", "Count", "1");
            Assert.Equal(new[] { "[Global]", "Count=1" }, File.ReadAllLines(this.path));
            File.WriteAllLines(this.path, new[] { "; kept", "[A]", "x = 1", "", "[B]", "y=2" });
            file.IniWriteValue("a", "x", "9");
            file.IniWriteValue("A", "z", "3");
            file.IniWriteValue("C", "k", "v");
            // x keeps its place but loses its spaces, z goes after x, the last non-blank line of
            // A, ahead of the blank line, and C is appended.
            Assert.Equal(new[] { "; kept", "[A]", "x=9", "z=3", "", "[B]", "y=2", "[C]", "k=v" }, File.ReadAllLines(this.path));
        }
    }
}

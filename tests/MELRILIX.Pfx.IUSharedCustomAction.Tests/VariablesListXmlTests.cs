/*
 * Works on variable lists written into a per-test temp folder: a ConfigVariables root holding
 * ConfigVariable elements with Name and value attributes. The tests read, set, add and remove
 * variables, and replace {Name} tokens in a folder's config files. They also sync one list into
 * several destination files, reloading each destination afterwards to check what was saved.
 */
using System;
using System.IO;
using Xunit;

namespace MELRILIX.Pfx.IUSharedCustomAction.Tests
{
    public class VariablesListXmlTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "vlx" + Guid.NewGuid().ToString("N"));

        public VariablesListXmlTests() => Directory.CreateDirectory(dir);

        public void Dispose() => Directory.Delete(dir, true);

        /// <summary>
        /// Wraps the given ConfigVariable elements in a ConfigVariables root, writes them under the
        /// test folder and returns the path for VariablesListXml or Sync to load.
        /// </summary>
        string List(string name, string variables)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, "<ConfigVariables>" + variables + "</ConfigVariables>");
            return path;
        }

        [Fact]
        public void VariablesAreReadSetAddedAndRemoved()
        {
            var list = new VariablesListXml(List("VariablesList.xml",
                "<ConfigVariable Name=\"{Server}\" value=\"old\"/><ConfigVariable Name=\"{ServerPort}\" value=\"80\"/>"));

            // With false the first argument is matched as a variable name and the whole value
            // becomes db01.
            list.SetConfigVariable("{Server}", "db01", false);
            string value;
            Assert.True(list.GetConfigVariable("{Server}", out value));
            Assert.Equal("db01", value);
            // Setting {Server} leaves {ServerPort} alone.
            Assert.True(list.GetConfigVariable("{ServerPort}", out value));
            Assert.Equal("80", value);

            // By value only the searched text is replaced.
            list.SetConfigVariable("db", "sql", true);
            // With true the first argument is searched for inside values, so db01 becomes sql01
            // while the name stays {Server}.
            list.GetConfigVariable("{Server}", out value);
            Assert.Equal("sql01", value);

            list.AddConfigVariable("{New}", "n");
            Assert.True(list.GetConfigVariable("{New}", out value));
            // After removal, GetConfigVariable returns false for the name.
            list.RemoveConfigVariable("{New}");
            Assert.False(list.GetConfigVariable("{New}", out value));
        }

        [Fact]
        public void TokensAreReplacedInConfigFiles()
        {
            var list = new VariablesListXml(List("VariablesList.xml", "<ConfigVariable Name=\"{Server}\" value=\"db01\"/>"));
            var configDir = Directory.CreateDirectory(Path.Combine(dir, "app")).FullName;
            var config = Path.Combine(configDir, "app.config");
            // The token appears both in an attribute value and in element text, and both places
            // are expected to be replaced.
            File.WriteAllText(config, "<configuration><add key=\"s\" value=\"Data Source={Server}\"/><text>{Server}</text></configuration>");
            var untouched = Path.Combine(configDir, "plain.xml");
            // This file holds no token and has a double space; its text must come back exactly, so
            // a file without tokens is left as it was.
            File.WriteAllText(untouched, "<a  b=\"1\"/>");

            // Only the folder is given; the first argument is null.
            list.ReplaceTokensInConfigFiles(null, configDir);

            var text = File.ReadAllText(config);
            Assert.Contains("value=\"Data Source=db01\"", text);
            Assert.Contains("<text>db01</text>", text);
            Assert.Equal("<a  b=\"1\"/>", File.ReadAllText(untouched));
        }

        [Fact]
        public void SyncAddsMissingOverwritesSyncedAndUsesTheCultureEntry()
        {
            // {Added} is absent from the destination, {Synced} has Sync=true and {Kept} does not.
            // {Title} has LocaleSync=true and a {Title_DE} companion entry.
            var source = new VariablesListXml(List("VariablesList.xml",
                "<ConfigVariable Name=\"{Added}\" value=\"a\"/>" +
                "<ConfigVariable Name=\"{Synced}\" value=\"new\" Sync=\"true\"/>" +
                "<ConfigVariable Name=\"{Kept}\" value=\"new\"/>" +
                "<ConfigVariable Name=\"{Title}\" value=\"default\" LocaleSync=\"true\"/>" +
                "<ConfigVariable Name=\"{Title_DE}\" value=\"Titel\"/>"));
            // The destination's {CultureName} value de_DE makes a LocaleSync variable take its _DE
            // entry's value.
            var destination = List("Destination.xml",
                "<ConfigVariable Name=\"{CultureName}\" value=\"de_DE\"/>" +
                "<ConfigVariable Name=\"{Synced}\" value=\"old\"/>" +
                "<ConfigVariable Name=\"{Kept}\" value=\"old\"/>" +
                "<ConfigVariable Name=\"{Title}\" value=\"Title\"/>");

            // A tagged locale such as de_DE-Formal reads as DE too.
            var formal = List("Formal.xml", "<ConfigVariable Name=\"{CultureName}\" value=\"de_DE-Formal\"/><ConfigVariable Name=\"{Title}\" value=\"Title\"/>");

            // The third path does not exist; Sync must not throw on it and must still update the
            // other two files.
            source.Sync(new[] { destination, formal, Path.Combine(dir, "missing.xml") });

            // Reloading from disk shows that Sync saved its changes to the file.
            var synced = new VariablesListXml(destination);
            string value;
            Assert.True(synced.GetConfigVariable("{Added}", out value));
            Assert.Equal("a", value);
            synced.GetConfigVariable("{Synced}", out value);
            Assert.Equal("new", value);
            // {Kept} stays old: without Sync=true, an existing destination value is not
            // overwritten.
            synced.GetConfigVariable("{Kept}", out value);
            Assert.Equal("old", value);
            synced.GetConfigVariable("{Title}", out value);
            Assert.Equal("Titel", value);
            new VariablesListXml(formal).GetConfigVariable("{Title}", out value);
            Assert.Equal("Titel", value);
        }
    }
}

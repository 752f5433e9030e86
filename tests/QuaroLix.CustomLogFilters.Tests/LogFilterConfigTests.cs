/*
 * Loads three configuration element collections (escalations, filters and matches) through a
 * ConfigurationSection defined alongside the tests. Load writes a temporary config file that
 * registers that section by its assembly-qualified type name, opens it as a mapped exe
 * configuration and returns the section. One test checks that each collection keeps its entries in
 * document order. The other checks, for each collection, that a remove element naming an earlier
 * entry's key attribute deletes that entry.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using QuaroLix.CustomLogFilters;
using Xunit;

// The section that holds the three collections (the consuming section is not in the repo).
public class LogFilterSection : ConfigurationSection
{
    /// <summary>
    /// Each ConfigurationProperty name must match the element name that Load places inside
    /// logFilters, or the collection stays empty.
    /// </summary>
    [ConfigurationProperty("escalations")]
    public EscalationCollection Escalations => (EscalationCollection)this["escalations"];

    [ConfigurationProperty("filters")]
    public FilterKeyCollection Filters => (FilterKeyCollection)this["filters"];

    [ConfigurationProperty("matches")]
    public RegExMatchCollection Matches => (RegExMatchCollection)this["matches"];
}

public class LogFilterConfigTests
{
    static LogFilterSection Load(string body)
    {
        // GetTempFileName creates an empty file, and WriteAllText then overwrites it with the
        // whole configuration.
        var path = Path.GetTempFileName();
        // LogFilterSection sits in the global namespace of the test assembly, so its type string
        // is just the class name followed by the assembly name.
        File.WriteAllText(path, "<?xml version=\"1.0\"?><configuration><configSections>"
            + "<section name=\"logFilters\" type=\"LogFilterSection, QuaroLix.CustomLogFilters.Tests\"/>"
            + "</configSections><logFilters>" + body + "</logFilters></configuration>");
        try
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = path };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            return (LogFilterSection)config.GetSection("logFilters");
        }
        finally
        {
            // The temp file is deleted whether or not opening succeeds, and the tests read only
            // the section object that was returned.
            File.Delete(path);
        }
    }

    [Fact]
    public void LoadsEachCollectionInOrder()
    {
        var section = Load(
            "<escalations><add exceptionName=\"System.TimeoutException\"/><add exceptionName=\"System.IO.IOException\"/></escalations>"
            + "<filters><add typeName=\"A.Noise\"/><add typeName=\"B.Chatter\"/></filters>"
            + "<matches><add matchName=\"password\"/></matches>");

        // Indexes are zero-based, so index 1 is the second add, which shows the entries keep their
        // order from the file.
        Assert.Equal(2, section.Escalations.Count);
        Assert.Equal("System.IO.IOException", section.Escalations[1].ExceptionName);
        Assert.Equal("B.Chatter", section.Filters[1].TypeName);
        Assert.Equal("password", section.Matches[0].MatchName);
    }

    [Theory]
    [InlineData("escalations", "exceptionName")]
    [InlineData("filters", "typeName")]
    [InlineData("matches", "matchName")]
    public void EntriesAreKeyedByTheirName(string collection, string key)
    {
        // For filters this builds two adds with typeName X and Y, then a remove with typeName X;
        // the remove matches on the key attribute and leaves only Y.
        var section = Load("<" + collection + "><add " + key + "=\"X\"/><add " + key + "=\"Y\"/><remove " + key + "=\"X\"/></" + collection + ">");
        // The collection is looked up by its property name through ElementInformation, so one
        // theory covers all three collection types without their typed accessors.
        var entries = (ConfigurationElementCollection)section.ElementInformation.Properties[collection].Value;

        // Exactly one entry may remain, and its key attribute must read Y.
        Assert.Equal("Y", Assert.Single(entries.Cast<ConfigurationElement>()).ElementInformation.Properties[key].Value);
    }
}

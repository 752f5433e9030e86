using MELRILIX.Infrastructure;
using Xunit;

// DataGridExcelExporter passes every header and cell value through IOHelpers.MitigateExcelInjection
// while PFXDataGrid.MitigateExcelFormulaInjection is on: the rule itself.
public class ExcelInjectionTests
{
    [Theory]
    [InlineData("=HYPERLINK(\"http://x\")", "'=HYPERLINK(\"http://x\")")]
    [InlineData("a=1", "a=1")]          // only the first character counts
    [InlineData(null, null)]
    public void Texts_that_start_a_formula_get_an_apostrophe(string value, string expected)
    {
        Assert.Equal(expected, IOHelpers.MitigateExcelInjection(value));
        Assert.Equal(expected, IOHelpers.MitigateExcelInjection((object)value));
    }

    [Fact]
    public void Values_that_are_not_texts_pass_unchanged()
    {
        object negative = -5;

        Assert.Same(negative, IOHelpers.MitigateExcelInjection(negative));
    }
}

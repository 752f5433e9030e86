/// <summary>
/// Groups compile-time string constants: a resource base name, assembly and product naming text, a
/// description, a build configuration label and an empty title suffix.
/// </summary>
internal class AssemblyRef
{
	public const string BaseResourceName = "Infragistics.Windows.DataPresenter.ExcelExporter.strings";

	internal const string AssemblyName = "InfragisticsWPF4.DataPresenter.ExcelExporter.v11.2";
	internal const string AssemblyProduct = "Infragistics NetAdvantage for WPF";
	internal const string AssemblyDescriptionBase = "Data Presentation Excel Exporting Component for WPF";
	internal const string Configuration = "Release";
	internal const string ProductTitleSuffix = "";
}

/*
 * Holds string constants for panel model numbers, grouped by family. PanelModels compares
 * SoftwarePartNumber against some of these, such as IPA60, and against matching string literals
 * for other models. Each value must therefore equal the part number string stored in the catalogue
 * exactly.
 */
#region Using Directives

using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Fenrevel.Wpf;

#endregion

namespace RallaVel
{
	internal class ModelNumbers
	{
		public const string JFSIP60 = "IP60";
		public const string JFSIP127 = "IP127";
		public const string JFSIP4000 = "IP4000";

		public const string PFC6075R = "PFC6075R";
		public const string PFC6075 = "PFC6075";
		public const string PFC6030 = "PFC6030";
		public const string PFC6006 = "PFC6006";
		public const string PFC6127 = "PFC6127";
		public const string PFC6127R = "PFC6127R";

    public const string P100 = "P100";
    public const string P200 = "P200";
    public const string P300 = "P300";

    public const string PFC6200 = "PFC6200";

		public const string PFC6500 = "PFC6500";
		public const string PFC6500R = "PFC6500R";
		public const string PFC6800 = "PFC6800";

    public const string P400 = "P400";
    public const string P400R = "P400R";

    public const string ARC100 = "ARC100";

    /// <summary>
    /// These equal SoftwarePartNumber and not ModelToDisplay, which uses hyphenated forms such as
    /// "IPA-60", so they cannot be used to match display names.
    /// </summary>
    public const string IPA60 = "IPA60";
    public const string IPA100 = "IPA100";
    public const string IPA4000 = "IPA4000";

    public const string PFC4064 = "PFC4064";

    public const string AFC50 = "AFC50";
    public const string AFC100 = "AFC100";
    public const string AFC1000 = "AFC1000";
	}
}

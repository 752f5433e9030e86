/*
 * Document pane that shows a detector status file in a grid. OpenFile loads the file into the view
 * model. Window_Loaded binds both the window and the grid to that view model. When the grid builds
 * its field layout, one column is made per view-model header, and each column is bound by index
 * into a record's Line. Header tooltips come from a static table keyed by the raw header text.
 * Save As copies the file on disk through the base class.
 */
using Infragistics.Windows.DataPresenter;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace RallaVel
{
	partial class WindowDetectorStatus : WindowDoc
	{
		/// <summary>
		/// The view model is created once in the constructor and filled by OpenFile. It is the
		/// source for both the bindings and the column headers.
		/// </summary>
		DetectorStatus _viewModel;
		public WindowDetectorStatus()
		{
			InitializeComponent();
			_viewModel = new DetectorStatus();
		}

		/// <summary>
		/// Writes nothing and always reports success; saving under another name goes through SaveAs
		/// instead.
		/// </summary>
		public bool SaveFile()
		{
			return true;
		}
		/// <summary>
		/// Exceptions from loading propagate to the caller, and FileName is assigned only after a
		/// successful load.
		/// </summary>
		public override void OpenFile(string filename)
		{
			_viewModel.LoadDetectorStatusFile(filename);
			FileName = filename;
		}
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// note that the binding of this class (DataContext) must be set otherwise tooltips on the headers will not be created since there is no content for Infragistics to match in the source (tooltips come from looking up Name in ViewModel to find source ViewModel.Field)
			this.DataContext = _viewModel;
			// The grid's rows come from the same view-model instance that the DataContext holds.
			xamDataGrid1.DataSource = _viewModel;
		}

		/// <summary>
		/// Lets the bound commands run in every state.
		/// </summary>
		void CanAlwaysExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}


		/// <summary>
		/// Copies the file as stored on disk, not the grid contents.
		/// </summary>
		void OnFileSaveAs(object sender, ExecutedRoutedEventArgs e)
		{
			SaveAs();
		}

		// FieldLayoutInitializedEventHandler
		private void xamDataGrid1_FieldLayoutInitialized(object sender, Infragistics.Windows.DataPresenter.Events.FieldLayoutInitializedEventArgs e)
		{
			// Column i gets the name "Col i" and the binding Line[i], so the header order must
			// match the order of values in each record's Line.
			for (int i = 0; i < _viewModel.Headers.Count(); i++)
			{
				// NFPA 72 -> NFPA<space>72
				var header = _viewModel.Headers[i].Replace(" ", "\r") + " ";
				// Rejoins "NFPA 72" after the split, so "NFPA 72 Compliant" shows as "NFPA
				// 72\rCompliant ".
				header = header.Replace("NFPA\r72", "NFPA 72");
				Field f = new Field
				{
					Name = $"Col {i}",
					Label = header,
					BindingType = Infragistics.Windows.DataPresenter.BindingType.UseAlternateBinding,
					AlternateBinding = new Binding($"Line[{i}]"),
					// first 3 columns are key data so they should always be shown 
					FixedLocation = i < 3 ? Infragistics.Windows.DataPresenter.FixedFieldLocation.FixedToNearSide : Infragistics.Windows.DataPresenter.FixedFieldLocation.NotFixed,
					Width = new FieldLength(1, Infragistics.Windows.DataPresenter.FieldLengthUnitType.Auto) // must initialize here, otherwise the slider for the widths is broken
				};

				// Add tooltip to header
				if (_colHeaderTextToTooltipText.TryGetValue(_viewModel.Headers[i], out var tooltipText))
				{
					// The lookup uses the raw header, not the reformatted label, so keys must
					// match the header text exactly. Headers without a key get no tooltip.
					ToolTipService.SetToolTip(f, tooltipText);
				}

				// Fields are added in header order, and the first three are pinned to the near
				// side.
				e.FieldLayout.Fields.Add(f);
			}
		}
		/// <summary>
		/// Shared by every window. It holds keys for two header sets, for example both "Addr" and
		/// "Address", so either file layout gets tooltips.
		/// </summary>
		static Dictionary<string, string> _colHeaderTextToTooltipText = new Dictionary<string, string>
		{
			["Addr"] = "Programmed address of sensor.",
			["Sensor Type"] = "Type of sensor.",
			["Sensor Name"] = "Programmed name of sensor.",
			["Photo Current"] = "Current smoke obscuration.\n(% per foot)",
			["Photo Peak"] = "Highest obscuration recorded.\n(% per foot)",
			["Photo Day Sensitivity"] = "Day time alarm threshold.\n(% per foot)",
			["Photo Night Sensitivity"] = "Night time alarm threshold.\n(% per foot)",
			["Photo Drift"] = "The amount the photo has adjusted for dirty chamber conditions.\n(% per foot)",
			["Photo Drift Limit"] = "How far the photo is allowed to adjust.\n(% per foot)",
			["Photo Drift Alert"] = "Alert occurs when photo is within approximately 75% of drift limit.  Panel/detector is still normal.",
			["Photo NFPA Compliant"] = "Indicates whether photo is operating according to listed sensitivity.",
			["Heat Current"] = "Current temperature.\n(Deg F)",
			["Heat Peak"] = "Highest temperature recorded.\n(Deg F)",
			["Heat Alarm Set Point"] = "Alarm set point of heat detector.\n(Deg F)",
			["Heat Low Set Point"] = "Low temperature set point.\n(Deg F)",
			["Heat Low Peak"] = "Lowest temperature recorded.\n(Deg F)",
			["Heat ROR Peak"] = "Highest rate of rise recorded.\n(Deg F per minute)",
			["CO Current"] = "Current CO reading.\n(Parts per million)",
			["CO Peak"] = "Highest recorded CO reading.\n(Parts per million)",
			["CO 70 ppm Timer"] = "Amount of time at or above 70 ppm.  Detector will activate when timer reaches 120 minutes.",
			["CO 70 ppm Peak"] = "Maximum time at 70 ppm recorded.",
			["CO 150 ppm Timer"] = "Amount of time at or above 150 ppm.  Detector will activate when timer reaches 30 minutes.",
			["CO 150 ppm Peak"] = "Maximum time at 150 ppm recorded.",
			["CO 400 ppm Timer"] = "Amount of time at or above 400 ppm.  Detector will activate when timer reaches 10 minutes.",
			["CO 400 ppm Peak"] = "Maximum time at 400 ppm recorded.",
			["CO Life Remaining"] = "Indicates amount of time remaining before CO will need to be replaced. ",
			["Sensor Run-Time"] = "Amount of time sensor has been powered-up and running.",
			["SLC Protocol"] = "Indicates either PAD or Nohmi protocol.",
			["SLC Name"] = "Indicates SLC loop device is connected to. ",
			["Address"] = "Programmed address of sensor.",
			["Current Condition"] = "Current smoke obscuration (% per foot) or temperature.\n(Deg F)",
			["Peak Value"] = "Highest recorded smoke obscuration (% per foot) or temperature.\n(Deg F)",
			["Day Sensitivity"] = "Day time alarm threshold.\n(% per foot)",
			["Night Sensitivity"] = "Night time alarm threshold.\n(% per foot)",
			["Thermal Alarm Level"] = "Alarm set point of heat detector.\n(Deg F)",
			["Drift Percentage"] = "The amount the photo has adjusted for dirty chamber conditions.\n(% per foot)",
			["Drift Limit"] = "How far the photo is allowed to adjust.\n(% per foot)",
			["Drift Alert"] = "Alert occurs when photo is within approximately 75% of drift limit.  Panel/detector is still normal.",
			["NFPA 72 Compliant"] = "Indicates whether photo is operating according to listed sensitivity.",
		};
	}
}

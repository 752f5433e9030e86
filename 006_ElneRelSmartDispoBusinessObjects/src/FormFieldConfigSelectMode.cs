namespace ElneRel.SmartDispo.BusinessObjects
{
	/// <summary>
	/// Implicit numbering from 0. The em-prefixed members are numbered like the rest. smMultiSelect
	/// values may contain more than one value separated by tabs.
	/// </summary>
	public enum FormFieldConfigSelectMode
	{
		/// <summary>
		/// Freies Editieren
		/// </summary>
		smEdit,
		/// <summary>
		/// Auswählen (mit ComboBox)
		/// </summary>
		smSelect,
		/// <summary>
		/// Auswählen (mit Liste)
		/// </summary>
		smRadio,
		/// <summary>
		/// Auswählen (mit Kontrollkästchen)
		/// Note bei simmode may have more than oner /t separated value in FormFieldValue
		/// </summary>
		smMultiSelect,
		/// <summary>
		/// Dateiauswahl
		/// </summary>
		emFile,
		/// <summary>
		/// Fotoauswahl
		/// </summary>
		emPhoto,
		/// <summary>
		/// Unterschriftauswahl
		/// </summary>
		emSignature,
		/// <summary>
		/// checkbox with three value:
		///  - yes
		///  - no
		///  - not defined
		/// </summary>
		smTristate,
		/// <summary>
		/// Added last so that earlier values keep their numbers.
		/// </summary>
		smEditPicture,
	}
}

/*
 * Layout node kinds for form field configs, implicitly numbered 0 to 5.
 */
namespace ElneRel.SmartDispo.BusinessObjects
{
	public enum FormFieldConfigContainerType
	{
		ctField,
		ctFieldSet,
		ctHorizontal,
		ctVertical,
		ctWrap,
		ctStaticText,
	}
}

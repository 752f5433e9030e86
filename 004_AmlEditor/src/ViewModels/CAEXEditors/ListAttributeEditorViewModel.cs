namespace Aml.Editor.ViewModels.CAEXEditors
{
    /// <summary>
    /// The definition of a new list attribute: its name, the data type and the list's items.
    /// </summary>
    public class ListAttributeEditorViewModel : DialogViewModel
    {
        public ListAttributeEditorViewModel()
        {
            HasOkButton = true;
            HasCancelButton = true;
        }

        public string Name { get; set; } = "List";

        /// <summary>
        /// The XML data type of the items, such as "xs:string".
        /// </summary>
        public string AttributeDataType { get; set; } = "xs:string";

        public ListAttributeDefinition ListAttribute { get; } = new ListAttributeDefinition();

        /// <summary>
        /// The items of the list.
        /// </summary>
        public class ListAttributeDefinition
        {
            public int ItemCount { get; set; } = 1;

            public string ItemName { get; set; } = "Item";

            public bool IsOrdered { get; set; }

            public string DefaultValue { get; set; }
        }
    }
}

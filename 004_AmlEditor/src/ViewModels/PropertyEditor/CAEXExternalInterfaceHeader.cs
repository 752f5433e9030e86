/*
 * Presents an ExternalInterface in the property editor and checks its class reference.
 * RefBaseClassPath, shown under "Relations", reads and writes the wrapped CAEX object directly.
 * The string indexer returns error text for a property name and passes every other case to the
 * base editor. The CategorySortOrder attributes fix the order of the editor's groups, from
 * Information to Relations.
 */
namespace Aml.Editor.ViewModels.PropertyEditor
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Xml.Linq;
    using Aml.Engine.CAEX;
    using Aml.Engine.CAEX.Extensions;
    using Infragistics.Controls.Editors;

    /// <summary>
    /// Header model for the property editor of an ExternalInterface.
    /// </summary>
    [CategorySortOrder(categoryName: "Information", sortOrder: 10)]
    [CategorySortOrder(categoryName: "Source", sortOrder: 20)]
    [CategorySortOrder(categoryName: "Versioning", sortOrder: 30)]
    [CategorySortOrder(categoryName: "Identification", sortOrder: 40)]
    [CategorySortOrder(categoryName: "Relations", sortOrder: 50)]

    public class CAEXExternalInterfaceHeader : CAEXObjectHeaderEditor
    {
        public CAEXExternalInterfaceHeader(CAEXBasicObject basicObject, HashSet<(XElement element, string property)> expansions)
            : base(basicObject, expansions)
        {
        }

        [Category("Relations")]
        [DisplayName("Class reference")]
        [Browsable(true)]
        [Description("Stores the reference of the ExternalInterface to its InterfaceClass. References contain the full path to the referred class object.")]
        public string RefBaseClassPath
        {
            get => this.ExternalInterface.RefBaseClassPath;
            set => this.ExternalInterface.RefBaseClassPath = value;
        }

        /// <summary>
        /// Null when the wrapped object is not an ExternalInterfaceType, so this header needs an
        /// ExternalInterface for RefBaseClassPath to work.
        /// </summary>
        private ExternalInterfaceType ExternalInterface => this.Caex as ExternalInterfaceType;

        public override string this[string columnName]
        {
            get
            {
                // Returns error text for the named property. Only RefBaseClassPath gets extra
                // checks here.
                switch (columnName)
                {
                    case nameof(this.RefBaseClassPath):
                        // The document is checked first because the later alias test needs the
                        // document's Schema.
                        if (Caex.CAEXDocument() == null)
                        {
                            return "Document not found";
                        }

                        // Empty paths and alias references are not looked up. For example, a path
                        // that IsReferenceWithAlias accepts skips straight to the base check.
                        if (Caex.CAEXDocument() != null &&
                            !string.IsNullOrEmpty(this.RefBaseClassPath) &&
                            !CAEXPathBuilder.IsReferenceWithAlias(this.RefBaseClassPath, Caex.CAEXDocument().Schema))
                        {
                            // A mirror interface is checked by whether it has a master, not by
                            // whether its class is found.
                            if (this.ExternalInterface.IsMirror)
                            {
                                if (this.ExternalInterface.Master == null)
                                {
                                    return "Master not found";
                                }
                            }
                            else
                            {
                                if (this.ExternalInterface.BaseClass == null)
                                {
                                    return "Class not found";
                                }
                            }
                        }

                        break;
                }

                // Reached when the property is not RefBaseClassPath or when all its checks pass,
                // so the base editor's result is returned.
                return base[columnName];
            }
        }
    }
}

using System.IO.Packaging;
using System.Xml.Linq;
using Aml.Editor.MVVMBase;
using Aml.Engine.AmlObjects;
using Aml.Engine.PLCopen;
using Aml.Engine.PLCopen.Extensions;

namespace Aml.Editor.ViewModels.ExternalDataEditors
{
    /// <summary>
    /// A POU or variable of a PLCopen XML document, as listed in the PLCopen reference dialog.
    /// </summary>
    public class PLCOpenItemViewModel : ViewModelBase
    {
        private bool _hasNewID;

        public PLCOpenItemViewModel(XElement plcNode)
        {
            PlcNode = plcNode;
        }

        /// <summary>The PLCopen XML element.</summary>
        public XElement PlcNode { get; }

        public string Name => (string)PlcNode.Attribute("name");

        /// <summary>The kind of the POU (program, functionBlock, …) or of the variable's list.</summary>
        public string Type => (string)PlcNode.Attribute("pouType") ?? PlcNode.Parent?.VarClassName();

        /// <summary>The element's global ID, which a reference names; a missing one is made.</summary>
        public string GlobalID()
        {
            _hasNewID |= string.IsNullOrEmpty((string)PlcNode.Attribute("globalId"));
            return PlcNode.GlobalID();
        }

        /// <summary>The POU that holds the element.</summary>
        public pouType Pou() => PlcNode.Pou();

        /// <summary>
        /// Saves the PLCopen document when a global ID was added to it: into its part when the file
        /// is a part of the open container, else to the file it was loaded from.
        /// </summary>
        public void SaveChanges((string FilePath, string FileName)? file,
            IsInContainer<string, AutomationMLContainer.RelationshipType, PackagePart, bool> isInContainer)
        {
            if (!_hasNewID || !file.HasValue || PlcNode.Document == null)
                return;

            if (isInContainer(file.Value.FilePath, AutomationMLContainer.RelationshipType.PLCopenXml, out var part))
            {
                ExternalDataWithMimeTypeEditorViewModel.SaveToContainerPart(part, PlcNode.Document);
            }
            else
            {
                PlcNode.Document.Save(file.Value.FileName);
            }

            _hasNewID = false;
        }

        public override string ToString() => Name;
    }
}

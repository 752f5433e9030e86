/*
 * Serializable shapes for integration import data. IntegrationImportData is a tree node: Children
 * holds nested nodes, and ParentNodeId refers to the parent by id. Only properties marked
 * [DataMember] take part in data contract serialization. IngerationDepreciationRecord carries a
 * name, a GL code and one further field and has no contract attributes. IntegrationImportDatas
 * groups a list of nodes under a forecast id.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System;
using Dalrilia.Model;
using Dalrilia.Common;
using System.Collections.Generic;
namespace Dalrilia.ViewModel
{
    [DataContract()]
    public class IntegrationImportData
    {
        /// <summary>
        /// The constructor leaves both collections null, so callers must assign them before adding
        /// items.
        /// </summary>
        public IntegrationImportData()
        {

        }
        [DataMember()]
        public string Label { get; set; }
        [DataMember()]
        public int NodeLevel { get; set; }
        [DataMember()]
        public string NodeType { get; set; }
        [DataMember()]
        public string SelectedSectionFolderType { get; set; }
        [DataMember()]
        public ObservableCollection<IngerationDepreciationRecord> ValidDepreciationRecordVM { get; set; }
        [DataMember()]
        public int NodeId { get; set; }
        [DataMember()]
        public string Name { get; set; }
        [DataMember()]
        public string DetailNodeType { get; set; }
        [DataMember()]
        public Int32? ParentNodeId { get; set; }
        /// <summary>
        /// Nested nodes of the same type make up the tree; a leaf may have a null or empty
        /// collection.
        /// </summary>
        [DataMember()]
        public ObservableCollection<IntegrationImportData> Children { get; set; }
        [DataMember()]
        public bool isBudget { get; set; }



    }
    public class IngerationDepreciationRecord
    {
        public IngerationDepreciationRecord()
        {
        }
        public string Name { get; set; }
        public string GLCode { get; set; }
        public string Record02 { get; set; }
    }

    /// <summary>
    /// The forecast id is nullable and is set apart from the node list; nothing here ties them
    /// together.
    /// </summary>
    public class IntegrationImportDatas
    {
        public IntegrationImportDatas()
        {
        }
        public Int32? ForecastID { get; set; }
        public List<IntegrationImportData> IntegrationImpDatas { get; set; }
    }
}

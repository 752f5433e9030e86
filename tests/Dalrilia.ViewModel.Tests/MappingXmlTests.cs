/*
 * Round-trips a GL mapping through XmlSerializer. It checks that the forecast id, a folder's
 * label, level, section type and budget flag, its ticked depreciation records and its child nodes
 * all come back. The XML is written to a StringWriter and read back from its text, so no file is
 * touched.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using Dalrilia.ViewModel;
using Xunit;

namespace Dalrilia.ViewModel.Tests
{
    /// <summary>The GL mapping file that ImportDataViewModel exports and imports.</summary>
    public class MappingXmlTests
    {
        [Fact]
        public void Mapping_SurvivesTheXmlFileWithChildrenAndTickedDepreciationRecords()
        {
            IntegrationImportDatas mapping = new IntegrationImportDatas { ForecastID = 7, IntegrationImpDatas = new List<IntegrationImportData>() };
            IntegrationImportData folder = new IntegrationImportData { Label = "Fixed assets", NodeLevel = 1, NodeType = "Folder", SelectedSectionFolderType = "Depreciation", isBudget = true };
            folder.ValidDepreciationRecordVM = new ObservableCollection<IngerationDepreciationRecord> { new IngerationDepreciationRecord { Name = "Vans", GLCode = "0030", Record02 = "0031" } };
            folder.Children = new ObservableCollection<IntegrationImportData> { new IntegrationImportData { Label = "Vans", NodeLevel = 2, Name = "0030" } };
            mapping.IntegrationImpDatas.Add(folder);

            // XmlSerializer writes only public read-write members, so a value held any other way
            // would not come back, and the asserts below would fail.
            XmlSerializer serializer = new XmlSerializer(typeof(IntegrationImportDatas));
            StringWriter file = new StringWriter();
            serializer.Serialize(file, mapping);
            IntegrationImportDatas read = (IntegrationImportDatas)serializer.Deserialize(new StringReader(file.ToString()));

            Assert.Equal(7, read.ForecastID);
            IntegrationImportData readFolder = read.IntegrationImpDatas[0];
            Assert.Equal(new object[] { "Fixed assets", 1, "Depreciation", true }, new object[] { readFolder.Label, readFolder.NodeLevel, readFolder.SelectedSectionFolderType, readFolder.isBudget });
            // Reading Record02 from the nested depreciation record shows that the collections
            // inside a folder are serialized, not only the folder's own fields.
            Assert.Equal("0031", readFolder.ValidDepreciationRecordVM[0].Record02);
            Assert.Equal("0030", readFolder.Children[0].Name);
        }
    }
}

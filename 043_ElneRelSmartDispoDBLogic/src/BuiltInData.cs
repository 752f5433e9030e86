/*
 * Models built-in seed data as an XML document and loads it from a file. Each list property
 * becomes a wrapper element named after the property, holding child elements whose names come from
 * XmlArrayItem. FromFile deserializes the whole tree in one call. BuiltInAttributeType and
 * BuiltInUserGroup describe entries of two of those lists, and each user group carries its own
 * list of resource rights.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ElneRel.SmartDispo.DBLogic
{
    public class BuiltInData
    {
        [XmlArrayItem(ElementName="AttributeType")]
        public List<BuiltInAttributeType> Attributes { get; set; }
        [XmlArrayItem(ElementName="UserGroup")] 
        public List<BuiltInUserGroup> UserGroups { get; set; }
        [XmlArrayItem(ElementName="User")]
        public List<BuiltInUser> Users { get; set; }
        [XmlArrayItem(ElementName = "TrackerType")]
        public List<BuiltInTrackerType> TrackerTypes { get; set; }
        [XmlArrayItem(ElementName="SchedulerTask")]
        public List<BuiltInSchedulerTask> SchedulerTasks { get; set; }
        [XmlArrayItem(ElementName = "Form")]
        public List<BuiltInForm> Forms { get; set; }
        [XmlArrayItem(ElementName = "Template")]
        public List<BuiltInQRTemplate> QRTemplates { get; set; }
        [XmlArrayItem(ElementName = "Enumeration")]
        public List<BuiltInEnumerations> Enumerations { get; set; }       
        [XmlArrayItem(ElementName = "WorkTimeShift")]
        public List<BuiltInWorkTimeShift> WorkTimeShifts { get; set; }

        /// <summary>
        /// The lists are created up front, so a section missing from the XML comes back as an empty
        /// list instead of null.
        /// </summary>
        public BuiltInData()
        {
            this.Attributes = new List<BuiltInAttributeType>();
            this.UserGroups = new List<BuiltInUserGroup>();
            this.Users = new List<BuiltInUser>();
            this.TrackerTypes = new List<BuiltInTrackerType>();
            this.SchedulerTasks = new List<BuiltInSchedulerTask>();
            this.Forms = new List<BuiltInForm>();
            this.QRTemplates = new List<BuiltInQRTemplate>();
            this.Enumerations = new List<BuiltInEnumerations>();
            this.WorkTimeShifts = new List<BuiltInWorkTimeShift>();
        }

        /// <summary>
        /// Any failure, such as a missing file, an access error or malformed XML, is swallowed and
        /// yields null, so callers must check the result for null.
        /// </summary>
        public static BuiltInData FromFile(string filename)
        {
            BuiltInData result = null;

            FileStream fs = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(BuiltInData));
                fs = new FileStream(filename, System.IO.FileMode.Open, FileAccess.Read);
                result = (BuiltInData)xs.Deserialize(fs);
            }
            catch (Exception)
            {
            }
            finally
            {
                // fs stays null when the FileStream constructor throws, so this check lets the
                // finally block dispose the stream only when it was actually opened.
                if (fs != null)
                {
                    fs.Dispose();
                }
            }
            return result;
        }
    }

    public class BuiltInAttributeType
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public int EntityType { get; set; }
        [XmlAttribute]
        public int DataType { get; set; }
        [XmlAttribute]
        public int ValueFormat { get; set; }
        /// <summary>
        /// As a nullable element rather than an attribute, DataEntityType stays null when the
        /// element is absent.
        /// </summary>
        [XmlElement]
        public int? DataEntityType { get; set; }
    }

    public class BuiltInResourceRights
    {
        [XmlAttribute]
        public int Resource { get; set; }

        [XmlAttribute]
        public uint Access { get; set; }
    }

    public class BuiltInUserGroup
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public bool SetReadonly { get; set; }
        /// <summary>
        /// Without XmlAttribute, Name and IsAdmin are read from child elements, while Key and
        /// SetReadonly are read from attributes.
        /// </summary>
        public string Name { get; set; }
        public bool IsAdmin { get; set; }

        [XmlArrayItem(ElementName="ResourceRight")]
        public List<BuiltInResourceRights> Rights { get; set; }

        /// <summary>
        /// Rights starts empty for the same reason as the lists in BuiltInData, so a group with no
        /// ResourceRight entries has an empty list.
        /// </summary>
        public BuiltInUserGroup()
        {
            this.Rights = new List<BuiltInResourceRights>();
        }
    }
}

/*
 * Plain data classes shaped for XmlSerializer, so that users, tracker types, scheduler tasks,
 * forms, QR templates, enumeration entries and work-time shifts can be written to and read from
 * XML. Properties marked XmlAttribute become attributes, unmarked or XmlElement ones become child
 * elements, and XmlArrayItem sets the element name for each list entry. Forms convert both ways:
 * FromForm calls FromFormPage for each page, which calls FromFormField for each field, recursing
 * into container fields. ToForm walks the same tree in reverse and passes one
 * NeedAttributeTypeHandler down to every leaf field, which turns each serialized attribute type
 * into an AttributeTypeID.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using ElneRel.SmartDispo.BusinessObjects;

namespace ElneRel.SmartDispo.DBLogic
{
    /// <summary>
    /// Key, Username, Password and SetReadonly are written as XML attributes; the unmarked string
    /// properties below become child elements of the same names.
    /// </summary>
    public class BuiltInUser
    {
        [XmlAttribute]
        public String Key { get; set; }
        [XmlAttribute]
        public String Username { get; set; }
        [XmlAttribute]
        public String Password { get; set; }
        [XmlAttribute]
        public Boolean SetReadonly { get; set; }

        public String FirstName { get; set; }
        public String Surname { get; set; }
        public String Salutation { get; set; }
        public String EMail { get; set; }
        public String Mobile { get; set; }
        public String Title { get; set; }
        public String Comments { get; set; }

        /// <summary>
        /// Written as a wrapper element with one &lt;Key&gt; child per group key; the constructor
        /// creates an empty list so callers can add keys without a null check.
        /// </summary>
        [XmlArrayItem(ElementName = "Key")]
        public List<String> UserGroupKeys { get; set; }

        public BuiltInUser()
        {
            UserGroupKeys = new List<String>();
        }
    }

    public class BuiltInTrackerType
    {
        [XmlAttribute]
        public String Key { get; set; }
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public String Type { get; set; }
        [XmlAttribute]
        public Boolean IsPassive { get; set; }
    }

    /// <summary>
    /// StartTime is written in the XML dateTime format by XmlSerializer; Action and Interval are
    /// plain integers with no range check here.
    /// </summary>
    public class BuiltInSchedulerTask
    {
        [XmlAttribute]
        public Int32 Action { get; set; }
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public Boolean AlwaysActive { get; set; }
        [XmlAttribute]
        public DateTime StartTime { get; set; }
        [XmlAttribute]
        public Boolean Repeat { get; set; }
        [XmlAttribute]
        public Int32 Interval { get; set; }
    }

    public class BuiltInFormField
    {
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public Boolean IsContainer { get; set; }
        [XmlElement]
        public String Config { get; set; }
        /// <summary>
        /// Filled only for container fields, each child written as &lt;Field&gt;; there is no
        /// constructor, so it stays null on leaf fields and is then left out of the XML.
        /// </summary>
        [XmlArrayItem(ElementName = "Field")]
        public List<BuiltInFormField> SubFields { get; set; }
        [XmlElement]
        public BuiltInAttributeType AttributeType { get; set; }

        /// <summary>
        /// Leaf fields carry an attribute type and containers carry sub-fields, never both; a leaf
        /// field without AttributeTypeID gets neither, so only Name, IsContainer and Config are
        /// written for it.
        /// </summary>
        public static BuiltInFormField FromFormField(FormField f)
        {
            BuiltInFormField bi = new BuiltInFormField();
            bi.Name = f.Name;
            bi.IsContainer = f.IsContainer;
            bi.Config = f.Config;
            // Set Attributetype or Subfields (if container)
            if (!f.IsContainer)
            {
                if (f.AttributeTypeID.HasValue)
                {
                    bi.AttributeType = new BuiltInAttributeType();
                    // Reads the details from the AttributeType navigation property, so that object
                    // must be loaded whenever AttributeTypeID has a value, or the IsAnonym check
                    // throws.
                    AttributeType attrType = f.AttributeType;
                    // Check if Anonym Attributetype
                    if (attrType.IsAnonym)
                    {
                        // Key starts out null on the new object, so both an anonymous type and a
                        // named type with an empty key end up without a Key; only a non-empty key
                        // is copied.
                        bi.AttributeType.Key = null;
                    }
                    else if (!String.IsNullOrEmpty(attrType.Key))
                    {
                        bi.AttributeType.Key = attrType.Key;
                    }
                    // Enums are stored as their integer values; DataEntityType and ValueFormat are
                    // always written as null and 0 whatever the source holds.
                    bi.AttributeType.DataType = (int)attrType.DataType;
                    bi.AttributeType.Name = attrType.Name;
                    bi.AttributeType.EntityType = (int)attrType.EntityType;
                    bi.AttributeType.DataEntityType = null;
                    bi.AttributeType.ValueFormat = 0;
                }
            }
            else
            {
                // A container always gets a list, possibly empty, which is filled by recursing
                // into each sub-field.
                bi.SubFields = new List<BuiltInFormField>();
                if (f.SubFields != null)
                {
                    foreach (FormField subField in f.SubFields)
                    {
                        bi.SubFields.Add(BuiltInFormField.FromFormField(subField));
                    }
                }
            }
            return bi;
        }

        /// <summary>
        /// When the condition below is false the method falls through to SubFields, so a leaf field
        /// with no AttributeType but a non-null SubFields list also has those copied; the handler
        /// is called once per leaf with a type, and its return value becomes AttributeTypeID.
        /// </summary>
        public FormField ToFormField(NeedAttributeTypeHandler needAttributeTypeHandler)
        {
            FormField f = new FormField();
            f.Name = this.Name;
            f.IsContainer = this.IsContainer;
            f.Config = this.Config;

            if (!this.IsContainer && this.AttributeType != null)
            {
                f.AttributeTypeID = needAttributeTypeHandler(this.AttributeType);
            }
            else if (this.SubFields != null)
            {
                foreach (BuiltInFormField bif in this.SubFields)
                {
                    f.SubFields.Add(bif.ToFormField(needAttributeTypeHandler));
                }
            }
            return f;
        }
    }

     /// <summary>
     /// Fields is written as a wrapper with one &lt;Field&gt; per entry and is created in the
     /// constructor, so a page read or built without fields has an empty list rather than null.
     /// </summary>
     public class BuiltInFormPage
    {
        [XmlAttribute]
        public String Name { get; set; }
        [XmlElement]
        public String Config { get; set; }
        [XmlArrayItem(ElementName = "Field")]
        public List<BuiltInFormField> Fields { get; set; }

        public BuiltInFormPage()
        {
            this.Fields = new List<BuiltInFormField>();
        }

        /// <summary>
        /// A page whose Fields is null converts to an empty field list; each field goes through
        /// FromFormField, which recurses into containers.
        /// </summary>
        public static BuiltInFormPage FromFormPage(FormPage p)
        {
            BuiltInFormPage bi = new BuiltInFormPage();
            bi.Name = p.Name;
            bi.Config = p.Config;
            if (p.Fields != null)
            {
                foreach (FormField f in p.Fields)
                {
                    bi.Fields.Add(BuiltInFormField.FromFormField(f));
                }
            }
            return bi;
        }

        public FormPage ToFormPage(NeedAttributeTypeHandler needAttributeTypeHandler)
        {
            FormPage p = new FormPage();
            p.Name = this.Name;
            p.Config = this.Config;
            if (this.Fields != null)
            {
                foreach (BuiltInFormField bif in this.Fields)
                {
                    p.Fields.Add(bif.ToFormField(needAttributeTypeHandler));
                }
            }
            return p;
        }
    }

    /// <summary>
    /// FormEntityType is kept as an int so it can be an XML attribute; ToForm casts it back to
    /// EntityTypes without checking the value.
    /// </summary>
    public class BuiltInForm
    {
        [XmlAttribute]
        public String Key { get; set; }
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public String Description { get; set; }
        [XmlAttribute]
        public Int32 FormEntityType { get; set; }
        [XmlElement]
        public String Config { get; set; }

        [XmlArrayItem(ElementName = "Page")]
        public List<BuiltInFormPage> Pages { get; set; }

        public BuiltInForm()
        {
            this.Pages = new List<BuiltInFormPage>();
        }

        public static BuiltInForm FromForm(Form f)
        {
            BuiltInForm bi = new BuiltInForm();
            // Empty ImportKey and Description become null, and XmlSerializer leaves null
            // attributes out, so an empty key produces no Key attribute at all.
            bi.Key = !String.IsNullOrEmpty(f.ImportKey) ? f.ImportKey : null;
            bi.Name = f.Name;
            bi.Description = !String.IsNullOrEmpty(f.Description) ? f.Description : null;
            bi.FormEntityType = (int)f.FormEntityType;
            bi.Config = f.Config;
            if (f.Pages != null)
            {
                foreach (FormPage p in f.Pages)
                {
                    bi.Pages.Add(BuiltInFormPage.FromFormPage(p));
                }
            }
            return bi;
        }

        /// <summary>
        /// Reverses FromForm: null Key and Description come back as empty strings, so ""
        /// round-trips as "" through a missing attribute, and every form built here is marked as a
        /// template.
        /// </summary>
        public Form ToForm(NeedAttributeTypeHandler needAttributeTypeHandler)
        {
            Form f = new Form();
            f.ImportKey = !String.IsNullOrEmpty(this.Key) ? this.Key : "";
            f.Name = this.Name;
            f.IsTemplate = true;
            f.Description = this.Description != null ? this.Description : "";
            f.FormEntityType = (EntityTypes)this.FormEntityType;
            f.Config = this.Config;
            if (this.Pages != null)
            {
                foreach (BuiltInFormPage bip in this.Pages)
                {
                    f.Pages.Add(bip.ToFormPage(needAttributeTypeHandler));
                }
            }
            return f;
        }
    }

    /// <summary>
    /// Content is a byte array, which XmlSerializer writes as base64 text in a child element; the
    /// other properties are attributes.
    /// </summary>
    public class BuiltInQRTemplate
    {
        [XmlAttribute]
        public String Name { get; set; }
        [XmlAttribute]
        public String Filename { get; set; }
        [XmlAttribute]
        public String DocumentType { get; set; }
        [XmlAttribute]
        public DateTime CreationTime { get; set; }
        [XmlAttribute]
        public DateTime LastWriteTime { get; set; }
        public byte[] Content { get; set; }
    }

    /// <summary>
    /// Color and ForegroundColor are unsigned 32-bit values written as decimal attributes; KeyValue
    /// is the integer value of the entry.
    /// </summary>
    public class BuiltInEnumerations
    {
        [XmlAttribute]
        public String EnumTypeKey { get; set; }
        [XmlAttribute]
        public String LanguageKey { get; set; }
        [XmlAttribute]
        public String Caption { get; set; }
        [XmlAttribute]
        public Int32 KeyValue { get; set; }
        [XmlAttribute]
        public UInt32 Color { get; set; }
        [XmlAttribute]
        public UInt32 ForegroundColor { get; set; }
    }


    /// <summary>
    /// Start and End are kept as plain strings and DayOfWeek as an int; nothing here parses or
    /// checks them.
    /// </summary>
    public class BuiltInWorkTimeShift_Span
    {
        [XmlAttribute]
        public int DayOfWeek { get; set; }
        [XmlAttribute]
        public string Start { get; set; }
        [XmlAttribute]
        public string End { get; set; }
    }

    public class BuiltInWorkTimeShift
    {
        [XmlAttribute]
        public string Key { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Comment { get; set; }
        [XmlAttribute]
        public string ShortName { get; set; }
        [XmlAttribute]
        public uint Color { get; set; }
        [XmlAttribute]
        public uint ForegroundColor { get; set; }

        /// <summary>
        /// Initialized inline so a shift always has a list; each span is written as &lt;Span&gt;.
        /// </summary>
        [XmlArrayItem(ElementName = "Span")]
        public List<BuiltInWorkTimeShift_Span> Spans { get; set; } = new List<BuiltInWorkTimeShift_Span>();
    }
}

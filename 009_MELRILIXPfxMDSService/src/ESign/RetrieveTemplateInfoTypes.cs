namespace MELRILIX.Pfx.MDS.Service.ESign
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    /// <summary>
    /// Terms and conditions of a template.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(TypeName = "TermsAndConditions", Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class TermsAndConditions2
    {
        /// <summary>
        /// Gets or sets the additional compliance statement.
        /// </summary>
        [XmlElement(Order = 0)]
        public string AdditionalComplianceStatement { get; set; }

        /// <summary>
        /// Gets or sets the additional agreement statement.
        /// </summary>
        [XmlElement(Order = 1)]
        public string AdditionalAgreementStatement { get; set; }

        /// <summary>
        /// Gets or sets the additional extended disclosures.
        /// </summary>
        [XmlElement(Order = 2)]
        public string AdditionalExtendedDisclosures { get; set; }
    }

    /// <summary>
    /// Signatory of a template and the names of its parameters.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class SignatoryInfo
    {
        /// <summary>
        /// Gets or sets the signatory.
        /// </summary>
        [XmlAttribute]
        public string Signatory { get; set; }

        /// <summary>
        /// Gets or sets the first name parameter name.
        /// </summary>
        [XmlAttribute]
        public string FirstNameParameterName { get; set; }

        /// <summary>
        /// Gets or sets the last name parameter name.
        /// </summary>
        [XmlAttribute]
        public string LastNameParameterName { get; set; }

        /// <summary>
        /// Gets or sets the full name parameter name.
        /// </summary>
        [XmlAttribute]
        public string FullNameParameterName { get; set; }

        /// <summary>
        /// Gets or sets the email address parameter name.
        /// </summary>
        [XmlAttribute]
        public string EmailAddressParameterName { get; set; }

        /// <summary>
        /// Gets or sets the password parameter name.
        /// </summary>
        [XmlAttribute]
        public string PasswordParameterName { get; set; }

        /// <summary>
        /// Gets or sets the password prompt parameter name.
        /// </summary>
        [XmlAttribute]
        public string PasswordPromptParameterName { get; set; }
    }

    /// <summary>
    /// Parameter of a template.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(WrittenParameterInfo))]
    [XmlInclude(typeof(TypedParameterInfo))]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class ParameterInfo
    {
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the prompt.
        /// </summary>
        [XmlAttribute]
        public string Prompt { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        [XmlAttribute]
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the parameter is required.
        /// </summary>
        [XmlAttribute]
        public bool Required { get; set; }

        /// <summary>
        /// Gets or sets the system name.
        /// </summary>
        [XmlAttribute]
        public string SystemName { get; set; }
    }

    /// <summary>
    /// Handwritten parameter of a template.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class WrittenParameterInfo : ParameterInfo
    {
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        [XmlAttribute(DataType = "base64Binary")]
        public byte[] DefaultValue { get; set; }
    }

    /// <summary>
    /// Typed parameter of a template.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class TypedParameterInfo : ParameterInfo
    {
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        [XmlAttribute]
        public string DefaultValue { get; set; }

        /// <summary>
        /// Gets or sets the validation pattern.
        /// </summary>
        [XmlAttribute]
        public string Regex { get; set; }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        [XmlAttribute]
        public string ValidationMessage { get; set; }
    }

    /// <summary>
    /// Region of a field on a page.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class FieldRegionInfo
    {
        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        [XmlAttribute]
        public float Height { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        [XmlAttribute]
        public float Width { get; set; }

        /// <summary>
        /// Gets or sets the horizontal position.
        /// </summary>
        [XmlAttribute]
        public float PositionX { get; set; }

        /// <summary>
        /// Gets or sets the vertical position.
        /// </summary>
        [XmlAttribute]
        public float PositionY { get; set; }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        [XmlAttribute]
        public int Page { get; set; }
    }

    /// <summary>
    /// Option of a typed field.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class TypedOptionInfo
    {
        /// <summary>
        /// Gets or sets the field region.
        /// </summary>
        [XmlElement(Order = 0)]
        public FieldRegionInfo FieldRegion { get; set; }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        [XmlAttribute]
        public string Text { get; set; }

        /// <summary>
        /// Gets or sets the text value.
        /// </summary>
        [XmlAttribute]
        public string TextValue { get; set; }

        /// <summary>
        /// Gets or sets the graphic render type.
        /// </summary>
        [XmlAttribute]
        public TypedOptionGraphicRenderType GraphicRenderType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the graphic render type is specified.
        /// </summary>
        [XmlIgnore]
        public bool GraphicRenderTypeSpecified { get; set; }
    }

    /// <summary>
    /// Field placed on a template.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class JotBlockInfo
    {
        /// <summary>
        /// Gets or sets the typed field options.
        /// </summary>
        [XmlArray(Order = 0)]
        public TypedOptionInfo[] TypedFieldOptions { get; set; }

        /// <summary>
        /// Gets or sets the signing step.
        /// </summary>
        [XmlAttribute]
        public int SigningStep { get; set; }

        /// <summary>
        /// Gets or sets the signing order.
        /// </summary>
        [XmlAttribute]
        public int SigningOrder { get; set; }

        /// <summary>
        /// Gets or sets the field type.
        /// </summary>
        [XmlAttribute]
        public FieldType FieldType { get; set; }

        /// <summary>
        /// Gets or sets the input type.
        /// </summary>
        [XmlAttribute]
        public FieldInputType InputType { get; set; }

        /// <summary>
        /// Gets or sets the fixed input timing type.
        /// </summary>
        [XmlAttribute]
        public FieldFixedInputTimingType FixedInputTimingType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the fixed input timing type is specified.
        /// </summary>
        [XmlIgnore]
        public bool FixedInputTimingTypeSpecified { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the field is required.
        /// </summary>
        [XmlAttribute]
        public bool Required { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the field is certified.
        /// </summary>
        [XmlAttribute]
        public bool Certified { get; set; }

        /// <summary>
        /// Gets or sets the height.
        /// </summary>
        [XmlAttribute]
        public float Height { get; set; }

        /// <summary>
        /// Gets or sets the width.
        /// </summary>
        [XmlAttribute]
        public float Width { get; set; }

        /// <summary>
        /// Gets or sets the horizontal position.
        /// </summary>
        [XmlAttribute]
        public float PositionX { get; set; }

        /// <summary>
        /// Gets or sets the vertical position.
        /// </summary>
        [XmlAttribute]
        public float PositionY { get; set; }

        /// <summary>
        /// Gets or sets the page.
        /// </summary>
        [XmlAttribute]
        public int Page { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the instructions.
        /// </summary>
        [XmlAttribute]
        public string Instructions { get; set; }

        /// <summary>
        /// Gets or sets the border.
        /// </summary>
        [XmlAttribute]
        public string Border { get; set; }

        /// <summary>
        /// Gets or sets the ink color.
        /// </summary>
        [XmlAttribute]
        public string InkColor { get; set; }

        /// <summary>
        /// Gets or sets the typed data.
        /// </summary>
        [XmlAttribute]
        public string TypedData { get; set; }

        /// <summary>
        /// Gets or sets the parameter name.
        /// </summary>
        [XmlAttribute]
        public string ParameterName { get; set; }

        /// <summary>
        /// Gets or sets the font name.
        /// </summary>
        [XmlAttribute]
        public string FontName { get; set; }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        [XmlAttribute]
        public byte FontSize { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the font is bold.
        /// </summary>
        [XmlAttribute]
        public bool FontBold { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the font is italic.
        /// </summary>
        [XmlAttribute]
        public bool FontItalic { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the font is underlined.
        /// </summary>
        [XmlAttribute]
        public bool FontUnderline { get; set; }

        /// <summary>
        /// Gets or sets the horizontal alignment.
        /// </summary>
        [XmlAttribute]
        public FieldHorizontalAlignmentType HorizontalAlignment { get; set; }

        /// <summary>
        /// Gets or sets the vertical alignment.
        /// </summary>
        [XmlAttribute]
        public FieldVerticalAlignmentType VerticalAlignment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether text wraps.
        /// </summary>
        [XmlAttribute]
        public bool WordWrap { get; set; }

        /// <summary>
        /// Gets or sets the typed field validation type.
        /// </summary>
        [XmlAttribute]
        public FieldValidationType TypedFieldValidationType { get; set; }

        /// <summary>
        /// Gets or sets the typed field validation name.
        /// </summary>
        [XmlAttribute]
        public string TypedFieldValidationName { get; set; }

        /// <summary>
        /// Gets or sets the typed field signatory input type.
        /// </summary>
        [XmlAttribute]
        public SignatoryInputType TypedFieldSignatoryInputType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the typed field signatory input type is specified.
        /// </summary>
        [XmlIgnore]
        public bool TypedFieldSignatoryInputTypeSpecified { get; set; }

        /// <summary>
        /// Gets or sets the validation pattern.
        /// </summary>
        [XmlAttribute]
        public string Regex { get; set; }

        /// <summary>
        /// Gets or sets the validation message.
        /// </summary>
        [XmlAttribute]
        public string ValidationMessage { get; set; }

        /// <summary>
        /// Gets or sets the formatter name.
        /// </summary>
        [XmlAttribute]
        public string FormatterName { get; set; }

        /// <summary>
        /// Gets or sets the formatter code.
        /// </summary>
        [XmlAttribute]
        public string FormatterCode { get; set; }

        /// <summary>
        /// Gets or sets the signatory.
        /// </summary>
        [XmlAttribute]
        public string Signatory { get; set; }
    }

    /// <summary>
    /// Metadata of a template.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class TemplateMetadata
    {
        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        [XmlAttribute]
        public Guid Id { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        [XmlAttribute]
        public string Tag { get; set; }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        [XmlAttribute]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the creation date.
        /// </summary>
        [XmlAttribute]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the accessibility.
        /// </summary>
        [XmlAttribute]
        public string Accessibility { get; set; }

        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        [XmlAttribute]
        public string Owner { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the template is presented immediately.
        /// </summary>
        [XmlAttribute]
        public bool ImmediatePresentment { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a password is required.
        /// </summary>
        [XmlAttribute]
        public bool PasswordRequired { get; set; }

        /// <summary>
        /// Gets or sets the document template type.
        /// </summary>
        [XmlAttribute]
        public TemplateType DocumentTemplateType { get; set; }

        /// <summary>
        /// Gets or sets the culture.
        /// </summary>
        [XmlAttribute]
        public string Culture { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether signature devices are supported.
        /// </summary>
        [XmlAttribute]
        public bool SignatureDeviceSupportEnabled { get; set; }

        /// <summary>
        /// Gets or sets the page count.
        /// </summary>
        [XmlAttribute]
        public int PageCount { get; set; }

        /// <summary>
        /// Gets or sets the modified date.
        /// </summary>
        [XmlAttribute]
        public DateTime ModifiedDate { get; set; }
    }

    /// <summary>
    /// Full description of a template.
    /// </summary>
    [Serializable]
    [GeneratedCode("svcutil", "4.0.30319.1")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "https://www.assuresign.net/Services/DocumentNOW/RetrieveTemplateInfo")]
    public class TemplateInfo
    {
        /// <summary>
        /// Gets or sets the metadata.
        /// </summary>
        [XmlElement(Order = 0)]
        public TemplateMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets the jot blocks.
        /// </summary>
        [XmlArray(Order = 1)]
        public JotBlockInfo[] JotBlocks { get; set; }

        /// <summary>
        /// Gets or sets the parameters.
        /// </summary>
        [XmlArray(Order = 2)]
        [XmlArrayItem(typeof(TypedParameterInfo))]
        [XmlArrayItem(typeof(WrittenParameterInfo))]
        public ParameterInfo[] Parameters { get; set; }

        /// <summary>
        /// Gets or sets the signatories.
        /// </summary>
        [XmlArray(Order = 3)]
        public SignatoryInfo[] Signatories { get; set; }

        /// <summary>
        /// Gets or sets the terms and conditions.
        /// </summary>
        [XmlElement(Order = 4)]
        public TermsAndConditions2 TermsAndConditions { get; set; }
    }
}

using System;

namespace MELRILIX.Infrastructure.Annotations
{
    /// <summary>
    /// Code Analysis attribute
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = true)]
    public class CodeAnnotationAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the comments.
        /// </summary>
        /// <value>The comments.</value>
        public string Comments { get; set; }
        /// <summary>
        /// Gets or sets the date MMDDYYYY.
        /// </summary>
        /// <value>The date MMDDYYYY.</value>
        public string DateMMDDYYYY { get; set; }
        /// <summary>
        /// Gets or sets the developer.
        /// </summary>
        /// <value>The developer.</value>
        public string Developer { get; set; }
        /// <summary>
        /// Gets or sets the defect numbers.
        /// </summary>
        /// <value>The defect numbers.</value>
        public uint[] DefectNumbers { get; set; }
        /// <summary>
        /// Gets or sets the artifact numbers.
        /// </summary>
        /// <value>The artifact numbers.</value>
        public string[] ArtifactNumbers { get; set; }
        /// <summary>
        /// Gets or sets the date.
        /// </summary>
        /// <value>The date.</value>
        public DateTime? Date { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeAnnotationAttribute"/> class.
        /// </summary>
        /// <param name="comments">The comments.</param>
        /// <param name="dateMMDDYYYY">The date MMDDYYYY.</param>
        /// <param name="developer">The developer.</param>
        /// <param name="defectNumbers">The defect numbers.</param>
        public CodeAnnotationAttribute(string comments, string dateMMDDYYYY, string developer, params uint[] defectNumbers)
        {
            // AllowMultiple lets one member carry several annotations. The type of the trailing
            // arguments picks the constructor: numbers fill DefectNumbers and leave
            // ArtifactNumbers null.
            Comments = comments;
            DateMMDDYYYY = dateMMDDYYYY;
            Developer = developer;
            DefectNumbers = defectNumbers;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="CodeAnnotationAttribute"/> class.
        /// </summary>
        /// <param name="comments">The comments.</param>
        /// <param name="dateMMDDYYYY">The date MMDDYYYY.</param>
        /// <param name="developer">The developer.</param>
        /// <param name="artifactNumbers">The artifact numbers.</param>
        public CodeAnnotationAttribute(string comments, string dateMMDDYYYY, string developer, params string[] artifactNumbers)
        {
            // Text values fill ArtifactNumbers and leave DefectNumbers null. The date string is
            // stored as given, and its format is not checked. Neither constructor sets Date.
            Comments = comments;
            DateMMDDYYYY = dateMMDDYYYY;
            Developer = developer;
            ArtifactNumbers = artifactNumbers;
        }

    }
}

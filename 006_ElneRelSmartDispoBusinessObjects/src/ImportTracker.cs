/*
 * Holds an identifier string and a type string in a data-contract object, so that both values are
 * serialized through their properties, and can be duplicated with the copy constructor.
 */
using System.Runtime.Serialization;

namespace ElneRel.SmartDispo.BusinessObjects
{
    [DataContract]
    public class ImportTracker
    {
        #region Private Variables

        private string _identifier;
        private string _type;
        #endregion

        #region Constructors

        public ImportTracker()
        {            
        }

        /// <summary>
        /// Copies both fields from it, and throws NullReferenceException if it is null.
        /// </summary>
        public ImportTracker(ImportTracker it)
        {
            _identifier = it._identifier;
            _type = it._type;
        }
        #endregion

        #region Public Properties
        [DataMember]
        public string Identifier
        {
            get { return _identifier; }
            set { _identifier = value; }
        }

        [DataMember]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        #endregion
    }
}

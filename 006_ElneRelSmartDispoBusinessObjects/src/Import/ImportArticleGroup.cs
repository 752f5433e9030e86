/*
 * Holds one article group record for data-contract serialization with its own key, a name and a
 * parent group key. The copy constructor copies all three strings, and because strings are
 * immutable the copy shares no changeable state with the source.
 */
using System.Runtime.Serialization;
namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Article Group
    /// </summary>
    [DataContract]
    [System.Obsolete()]
    public class ImportArticleGroup
    {
        private string _articleGroupKey;
        private string _name;
        /// <summary>
        /// Stored as a plain string, with no check that a group with this key exists.
        /// </summary>
        private string _parentGroupKey;
        public ImportArticleGroup()
        {
        }
        public ImportArticleGroup(ImportArticleGroup ia)
        {
            this._articleGroupKey = ia._articleGroupKey;
            this._name = ia._name;
            this._parentGroupKey = ia._parentGroupKey;
        }
        [DataMember]
        public string ArticleGroupKey
        {
            get
            {
                return this._articleGroupKey;
            }
            set
            {
                this._articleGroupKey = value;
            }
        }
        [DataMember]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }
        [DataMember]
        public string ParentGroupKey
        {
            get
            {
                return this._parentGroupKey;
            }
            set
            {
                this._parentGroupKey = value;
            }
        }
    }
}

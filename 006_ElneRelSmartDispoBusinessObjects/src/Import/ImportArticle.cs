/*
 * Holds one article record for data-contract serialization: a key, a name, a manufacturer and a
 * list of name/value attributes. The default constructor starts with an empty attribute list that
 * AddAttribute appends to, and the copy constructor gives the copy its own list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Article
    /// </summary>
    [DataContract]
    [System.Obsolete()]
    public class ImportArticle
    {
        private string _articleKey;
        private string _name;
        private string _manufacturer;
        private List<ImportAttributeValue> _attributes;
        public ImportArticle()
        {
            this._attributes = new List<ImportAttributeValue>();
        }
        public ImportArticle(ImportArticle ia)
        {
            this._articleKey = ia._articleKey;
            this._name = ia._name;
            this._manufacturer = ia._manufacturer;
            // A new list keeps adds and removes on the copy apart from the source, but AddRange
            // copies references, so both articles share the same ImportAttributeValue objects; a
            // null source list makes AddRange throw.
            this._attributes = new List<ImportAttributeValue>();
            this._attributes.AddRange(ia._attributes);
        }
        [DataMember]
        public string ArticleKey
        {
            get
            {
                return this._articleKey;
            }
            set
            {
                this._articleKey = value;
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
        public string Manufacturer
        {
            get
            {
                return this._manufacturer;
            }
            set
            {
                this._manufacturer = value;
            }
        }
        [DataMember]
        public List<ImportAttributeValue> Attributes
        {
            get
            {
                return this._attributes;
            }
            set
            {
                this._attributes = value;
            }
        }
        /// <summary>
        /// Appends without checking for an existing entry of the same name, so two calls with
        /// "Color" leave two entries.
        /// </summary>
        public void AddAttribute(string name, string value)
        {
            _attributes.Add(
                new ImportAttributeValue()
                {
                    Name = name,
                    Value = value,
                }
            );
        }
    }
}

/*
 * Holds one asset record for data-contract serialization: keys for the asset, its article, article
 * group and storage, a name, an identifier, an ERPID, tracker entries, name/value attributes,
 * documents and three geocode fields. The default constructor gives it empty tracker, attribute
 * and document lists, and AddAttribute appends to the attribute list. The copy constructor copies
 * the single-value fields and builds new lists. It creates new objects only for trackers, so
 * attributes and documents stay shared with the source.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Asset
    /// </summary>
    [DataContract]
    [System.Obsolete()]
    public class ImportAsset
    {
        private string _assetKey;
        private string _name;
        private string _articleKey;
        private string _articleGroupKey;
        private string _identifier;
        private List<ImportTracker> _tracker;
        private string _storageKey;
        private string _erpid;
        private List<ImportAttributeValue> _attributes;
        private List<ImportDocument> _documents;
        private string _geocodeByAttribute;
        private string _geocodeQuery;
        private DateTime? _geocodeDate;
        /// <summary>
        /// All three lists start empty rather than null, which AddAttribute relies on; the string
        /// and geocode fields stay null until set.
        /// </summary>
        public ImportAsset()
        {
            this._tracker = new List<ImportTracker>();
            this._attributes = new List<ImportAttributeValue>();
            this._documents = new List<ImportDocument>();
        }
        public ImportAsset(ImportAsset ia)
        {
            this._assetKey = ia._assetKey;
            this._name = ia._name;
            this._articleKey = ia._articleKey;
            this._articleGroupKey = ia._articleGroupKey;
            this._identifier = ia._identifier;
            this._storageKey = ia._storageKey;
            this._erpid = ia._erpid;
            // Each tracker goes through the ImportTracker constructor that takes a tracker, so the
            // copy holds new tracker objects rather than the source's; the source's tracker list
            // must not be null.
            this._tracker = new List<ImportTracker>();
            foreach (ImportTracker tracker in ia._tracker)
            {
                this._tracker.Add(new ImportTracker(tracker));
            }
            // Attributes and documents get new lists, but AddRange copies references, so both
            // assets share the same ImportAttributeValue and ImportDocument objects; changing a
            // document's Filename through the copy also changes it for the source.
            this._attributes = new List<ImportAttributeValue>();
            this._attributes.AddRange(ia._attributes);
            this._documents = new List<ImportDocument>();
            this._documents.AddRange(ia._documents);
            this._geocodeByAttribute = ia._geocodeByAttribute;
            this._geocodeQuery = ia._geocodeQuery;
            // GeocodeDate is a nullable DateTime, a value type, so the copy gets its own value,
            // including null when no date was set.
            this._geocodeDate = ia._geocodeDate;
        }
        [DataMember]
        public string AssetKey
        {
            get
            {
                return this._assetKey;
            }
            set
            {
                this._assetKey = value;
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
        public string Identifier
        {
            get
            {
                return this._identifier;
            }
            set
            {
                this._identifier = value;
            }
        }
        /// <summary>
        /// The setter stores the caller's list itself rather than a copy, so later changes the
        /// caller makes to that list show up here.
        /// </summary>
        [DataMember]
        public List<ImportTracker> Tracker
        {
            get
            {
                return this._tracker;
            }
            set
            {
                this._tracker = value;
            }
        }
        [DataMember]
        public string StorageKey
        {
            get
            {
                return this._storageKey;
            }
            set
            {
                this._storageKey = value;
            }
        }
        [DataMember]
        public string ERPID
        {
            get
            {
                return this._erpid;
            }
            set
            {
                this._erpid = value;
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
        [DataMember]
        public List<ImportDocument> Documents
        {
            get
            {
                return this._documents;
            }
            set
            {
                this._documents = value;
            }
        }
        [DataMember]
        public string GeocodeByAttribute
        {
            get
            {
                return this._geocodeByAttribute;
            }
            set
            {
                this._geocodeByAttribute = value;
            }
        }
        [DataMember]
        public string GeocodeQuery
        {
            get
            {
                return this._geocodeQuery;
            }
            set
            {
                this._geocodeQuery = value;
            }
        }
        [DataMember]
        public DateTime? GeocodeDate
        {
            get
            {
                return this._geocodeDate;
            }
            set
            {
                this._geocodeDate = value;
            }
        }
        /// <summary>
        /// Appends a new ImportAttributeValue to whichever list Attributes last held, without
        /// checking for duplicates; if the setter stored null, this call throws a
        /// NullReferenceException.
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

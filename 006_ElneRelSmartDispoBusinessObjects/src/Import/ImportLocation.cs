/*
 * Holds one location record for data-contract serialization: a key, name, description, street,
 * zip, city, country, cost center, optional latitude and longitude, and a list of name/value
 * attributes. Only the default constructor creates the attribute list. Unlike the article and
 * asset classes, there is no AddAttribute, so callers add to Attributes directly. The copy
 * constructor copies every field and gives the copy its own attribute list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ElneRel.SmartDispo.BusinessObjects.Import
{
    /// <summary>
    /// Location
    /// </summary>
    [DataContract]
    [System.Obsolete()]
    public class ImportLocation
    {
        private string _locationKey;
        private string _name;
        private string _description;
        private string _street;
        private string _zip;
        private string _city;
        private string _country;
        private string _costCenter;
        /// <summary>
        /// Latitude and longitude are nullable, so an unknown position can be stored as null
        /// instead of 0.0, which is a real coordinate; no range is checked, so any double is
        /// accepted.
        /// </summary>
        private double? _latitude;
        private double? _longitude;
        private List<ImportAttributeValue> _attributes;
        public ImportLocation()
        {
            // Starts empty so callers can add through the Attributes getter without a null check.
            this._attributes = new List<ImportAttributeValue>();
        }
        public ImportLocation(ImportLocation il)
        {
            this._locationKey = il._locationKey;
            this._name = il._name;
            this._description = il._description;
            this._street = il._street;
            this._zip = il._zip;
            this._city = il._city;
            this._country = il._country;
            this._costCenter = il._costCenter;
            // Nullable doubles are value types, so the copy's coordinates are independent of the
            // source's.
            this._latitude = il._latitude;
            this._longitude = il._longitude;
            // The new list keeps list edits on the copy apart from the source, but the
            // ImportAttributeValue objects themselves are shared; a null source list makes
            // AddRange throw an ArgumentNullException.
            this._attributes = new List<ImportAttributeValue>();
            this._attributes.AddRange(il._attributes);
        }
        [DataMember]
        public string LocationKey
        {
            get
            {
                return this._locationKey;
            }
            set
            {
                this._locationKey = value;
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
        public string Description
        {
            get
            {
                return this._description;
            }
            set
            {
                this._description = value;
            }
        }
        [DataMember]
        public string Street
        {
            get
            {
                return this._street;
            }
            set
            {
                this._street = value;
            }
        }
        [DataMember]
        public string Zip
        {
            get
            {
                return this._zip;
            }
            set
            {
                this._zip = value;
            }
        }
        [DataMember]
        public string City
        {
            get
            {
                return this._city;
            }
            set
            {
                this._city = value;
            }
        }
        [DataMember]
        public string Country
        {
            get
            {
                return this._country;
            }
            set
            {
                this._country = value;
            }
        }
        [DataMember]
        public string CostCenter
        {
            get
            {
                return this._costCenter;
            }
            set
            {
                this._costCenter = value;
            }
        }
        [DataMember]
        public double? Latitude
        {
            get
            {
                return this._latitude;
            }
            set
            {
                this._latitude = value;
            }
        }
        [DataMember]
        public double? Longitude
        {
            get
            {
                return this._longitude;
            }
            set
            {
                this._longitude = value;
            }
        }
        [DataMember]
        public List<ImportAttributeValue> Attributes
        {
            get
            {
                return this._attributes;
            }
            // The caller's reference is stored as is, so null is accepted and later reads of
            // Attributes return null.
            set
            {
                this._attributes = value;
            }
        }
    }
}

// Stand-in for the Infragistics description layer (Infragistics.Controls.Description), which no served package
// provides. TypeDescriptionContext: the registry that description modules fill: a constructor and a metadata
// table per description type name, and the metadata tables already seen.
using System;
using System.Collections.Generic;

namespace Infragistics.Controls.Description
{
    public class TypeDescriptionContext
    {
        private readonly HashSet<Dictionary<string, string>> _seen = new HashSet<Dictionary<string, string>>();
        private readonly Dictionary<string, Func<object>> _constructors = new Dictionary<string, Func<object>>();
        private readonly Dictionary<string, Dictionary<string, string>> _metadata = new Dictionary<string, Dictionary<string, string>>();

        public bool HasMetadata(Dictionary<string, string> metadata)
        {
            return _seen.Contains(metadata);
        }

        public void MarkSeen(Dictionary<string, string> metadata)
        {
            _seen.Add(metadata);
        }

        public void RegisterDescriptionConstructor(string type, Func<object> constructor)
        {
            _constructors[type] = constructor;
        }

        public void Register(string type, Dictionary<string, string> metadata)
        {
            _metadata[type] = metadata;
        }

        /// <summary>A new description of the registered type, or null when none is registered.</summary>
        public object CreateDescription(string type)
        {
            Func<object> constructor;
            return _constructors.TryGetValue(type, out constructor) ? constructor() : null;
        }

        /// <summary>The type name registered for a property of a description type, or null.</summary>
        public string GetPropertyType(string type, string propertyName)
        {
            Dictionary<string, string> metadata;
            string propertyType;
            return _metadata.TryGetValue(type, out metadata) && metadata.TryGetValue(propertyName, out propertyType) ? propertyType : null;
        }
    }
}

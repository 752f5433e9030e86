using System;
using System.ComponentModel;
using System.IdentityModel.Tokens;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace Melrilix.ProSystemFx.Security.Sso
{
    /// <summary>
    /// The identity of a user signed in through the SSO service: its claims are the attributes of the SAML token
    /// (an Attribute element with AttributeName or Name, and its AttributeValue), its name the "loginname" claim.
    /// </summary>
    public class PfxIdentity : Melrilix.ProSystemFx.Security.PfxIdentity
    {
        private readonly XElement token;

        public PfxIdentity(GenericXmlSecurityToken token)
            : base(ReadClaim(XElement.Parse(token.TokenXml.OuterXml), "loginname") ?? string.Empty, "SSO")
        {
            this.token = XElement.Parse(token.TokenXml.OuterXml);
        }

        public override T Claims<T>(string name)
        {
            string value = ReadClaim(token, name);
            if (value == null) return default(T);
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        private static string ReadClaim(XElement token, string name)
        {
            return token.DescendantsAndSelf()
                .Where(e => e.Name.LocalName == "Attribute" && ((string)e.Attribute("AttributeName") ?? (string)e.Attribute("Name")) == name)
                .SelectMany(e => e.Elements().Where(v => v.Name.LocalName == "AttributeValue"))
                .Select(v => v.Value).FirstOrDefault();
        }
    }

    /// <summary>Turns the token text of an authentication ticket back into a security token.</summary>
    public static class SecurityTokenHelper
    {
        /// <summary>The token's validity is read from its Conditions NotBefore/NotOnOrAfter, when it has them.</summary>
        public static GenericXmlSecurityToken DeserializeToGenericXmlSecurityToken(string token)
        {
            var document = new XmlDocument();
            document.LoadXml(token);
            XElement conditions = XElement.Parse(token).DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == "Conditions");
            DateTime from = conditions != null && conditions.Attribute("NotBefore") != null ? (DateTime)conditions.Attribute("NotBefore") : DateTime.UtcNow;
            DateTime to = conditions != null && conditions.Attribute("NotOnOrAfter") != null ? (DateTime)conditions.Attribute("NotOnOrAfter") : DateTime.MaxValue;
            return new GenericXmlSecurityToken(document.DocumentElement, null, from, to, null, null, null);
        }
    }
}

/*
 * Process statuses whose XmlEnum letters are the same single-letter flags that EmailDetail
 * translates. An extension method reads a status's letter back through reflection.
 */
using System.Xml.Serialization;
using System.Linq;

namespace Melrilix.Prosystemfx.Osd.DataContracts
{
    public enum PfxProcessStatuses
    {
        [XmlEnum("C")]
        Created = 67,

        [XmlEnum("Q")]
        Queued = 81,

        [XmlEnum("F")]
        Finished = 70,

        [XmlEnum("R")]
        ReProcess = 82,

        [XmlEnum("E")]
        Error = 69
    }

    

    public static class EnumExtensions 
    { 
       /// <summary>
       /// Returns the XmlEnum name; for example, Queued yields "Q". A value with no named member,
       /// such as (PfxProcessStatuses)0, leaves memberInfo null and the call throws.
       /// </summary>
       public static string toXmlValue(this PfxProcessStatuses value) 
        { 
            System.Reflection.MemberInfo memberInfo = typeof(PfxProcessStatuses).GetMember(value.ToString()).FirstOrDefault();

            XmlEnumAttribute attr = (XmlEnumAttribute)memberInfo.GetCustomAttributes(typeof(XmlEnumAttribute), false).FirstOrDefault();

            return attr.Name;
        } 
    }
}

// Collection contracts of Notification that the generated files name but do not hold.
namespace MELRILIX.Pfx.MDS.Service.Notification {
    /// <summary>
    /// Entries are written as BaseNotification elements. NotificationList holds this list as its
    /// BaseNotificationList member.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="BaseNotificationList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="BaseNotification")]
    public class BaseNotificationList : System.Collections.Generic.List<BaseNotification> {
    }

    /// <summary>
    /// Serialized as ConfiguredNotificationList with one ConfiguredNotification element per entry.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ConfiguredNotificationList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="ConfiguredNotification")]
    public class ConfiguredNotificationList : System.Collections.Generic.List<ConfiguredNotification> {
    }
}

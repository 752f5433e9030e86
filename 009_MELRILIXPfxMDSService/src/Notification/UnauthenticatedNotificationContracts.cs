using LuEntityList = MELRILIX.Pfx.MDS.Service.ActivityLog.LuEntityList;
// Data contracts that this service's generated files name and do not hold: copies of the same contracts generated for UnauthenticatedNotification.
namespace MELRILIX.Pfx.MDS.Service.Notification {
    using System.Runtime.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="EmailDetail", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2008/07/28/EmailDetail")]
    public partial class EmailDetail : MELRILIX.Pfx.MDS.Service.Notification.EntityObject {
        
        private string SubjectTextField;
        
        private string BodyTextField;
        
        private string FromAddressField;
        
        private string[] SendToAddressField;
        
        private string[] SendToCCAddressField;
        
        private string PriorityField;
        
        private string[] SendToBCCAddressField;
        
        private string NotificationPriorityCdField;
        
        private string NotificationPriorityNameField;
        
        private long AccountNumberField;
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string SubjectText {
            get {
                return this.SubjectTextField;
            }
            set {
                this.SubjectTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string BodyText {
            get {
                return this.BodyTextField;
            }
            set {
                this.BodyTextField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string FromAddress {
            get {
                return this.FromAddressField;
            }
            set {
                this.FromAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string[] SendToAddress {
            get {
                return this.SendToAddressField;
            }
            set {
                this.SendToAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string[] SendToCCAddress {
            get {
                return this.SendToCCAddressField;
            }
            set {
                this.SendToCCAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Priority {
            get {
                return this.PriorityField;
            }
            set {
                this.PriorityField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string[] SendToBCCAddress {
            get {
                return this.SendToBCCAddressField;
            }
            set {
                this.SendToBCCAddressField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string NotificationPriorityCd {
            get {
                return this.NotificationPriorityCdField;
            }
            set {
                this.NotificationPriorityCdField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string NotificationPriorityName {
            get {
                return this.NotificationPriorityNameField;
            }
            set {
                this.NotificationPriorityNameField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public long AccountNumber {
            get {
                return this.AccountNumberField;
            }
            set {
                this.AccountNumberField = value;
            }
        }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationCondition", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class NotificationCondition {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int InternalId { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Condition { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Subject { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FrequenceTypeCd { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FrequencyTypeName { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LuEntityList RecipientTypes { get; set; }
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="NotificationConditionList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="NotificationCondition")]
    public class NotificationConditionList : System.Collections.Generic.List<NotificationCondition> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class NotificationList {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BaseNotificationList BaseNotificationList { get; set; }
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationMonthlyDay", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class NotificationMonthlyDay {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="NotificationMonthlyDayList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="NotificationMonthlyDay")]
    public class NotificationMonthlyDayList : System.Collections.Generic.List<NotificationMonthlyDay> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationMonthlyDayOfWeek", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class NotificationMonthlyDayOfWeek {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="NotificationMonthlyDayOfWeekList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="NotificationMonthlyDayOfWeek")]
    public class NotificationMonthlyDayOfWeekList : System.Collections.Generic.List<NotificationMonthlyDayOfWeek> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationMonthlySchedule", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class NotificationMonthlySchedule {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="NotificationMonthlyWeek", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class NotificationMonthlyWeek {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="NotificationMonthlyWeekList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="NotificationMonthlyWeek")]
    public class NotificationMonthlyWeekList : System.Collections.Generic.List<NotificationMonthlyWeek> {
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="Recipient", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/Notification")]
    public partial class Recipient {
    }

    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="RecipientList", Namespace="http://schemas.melrilix.com/ProSystemfx/MDS/2007/09/11/BaseList", ItemName="Recipient")]
    public class RecipientList : System.Collections.Generic.List<Recipient> {
    }

}

using System;
using System.Globalization;

using Melrilix.ProSystemFx.Common;

namespace Melrilix.ProSystemFx.Security
{
   /// <summary>
   /// Base class for all permission objects.
   /// </summary>
   public abstract class PfxPermission
   {

      #region Member Variables
      /// <summary>
      /// Permission Id
      /// </summary>
      private readonly long permissionId = 0;

      /// <summary>
      /// Description of the permission
      /// This is a second unique description of the permission.
      /// Presentation type information can be specified in this.
      /// </summary>
      private readonly string description;

      /// <summary>
      /// Public name for operations without context.
      /// </summary>
      private readonly string fullyQualifiedName;

      /// <summary>
      /// Required authorizationcontext type for this permission.
      /// </summary>
      private readonly Type requiredAuthorizationContextType;

      /// <summary>
      ///  Work Product Id. For Example WP13 getId = 13.
      /// </summary>
      private readonly int workProductId; 

      /// <summary>
      ///  Module Id. For Example module 001 getId = ((getWorkProductId * 1000) + 1).
      /// </summary>
      private readonly int moduleId;

      #endregion

      #region Constructors and destructors

      /// <summary>
      /// Hide default constructor
      /// </summary>
      PfxPermission()
      {
         // Private, so subclasses must chain to the protected constructor that supplies every
         // field.
         throw new InvalidOperationException(PermissionResourceManager.PfxPermissionResource("Class should not be instantiated using default constructor"));
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="PfxPermission"/> class.
      /// </summary>
      /// <param name="permissionId">The permission id.</param>
      /// <param name="fullyQualifiedName">Name of the fully qualified.</param>
      /// <param name="description">The description.</param>
      /// <param name="requiredAuthorizationContextType">Type of the required authorization context.</param>
      /// <param name="workProductId">Work Product Id</param>
      /// <param name="moduleId">Module Id</param>
      protected PfxPermission(long permissionId, string fullyQualifiedName, string description, Type requiredAuthorizationContextType, int workProductId, int moduleId)
      {
         // No argument is checked. ToString and RealPfxPrincipal.HasPermission later read
         // RequiredAuthorizationContextType, so subclasses must pass a non-null type.
         this.permissionId = permissionId;
         this.fullyQualifiedName = fullyQualifiedName;
         this.description = description;
         this.requiredAuthorizationContextType = requiredAuthorizationContextType;
         // Work product and module ids are stored exactly as passed. They are not derived from
         // permissionId, unlike DatabaseModuleId and ModuleVersion below.
         this.workProductId = workProductId;
         this.moduleId = moduleId;
      }
      #endregion      

      #region Public Properties

      /// <summary>
      /// Gets the work product id.
      /// </summary>
      /// <value>Work product Id.</value>
      public int WorkProductId { get { return workProductId; } }


      /// <summary>
      /// Gets the module id. This does not
      /// contain the module version.
      /// </summary>
      /// <value>Module Id.</value>
      public int ModuleId { get { return moduleId; } }


      /// <summary>
      /// Gets the permission id.
      /// </summary>
      /// <value>The permission id.</value>
      public long PermissionId
      {
         get { return permissionId; }
      }

      /// <summary>
      /// Gets the description.
      /// </summary>
      /// <value>The description.</value>
      public string Description
      {
         get { return description; }
      }

      /// <summary>
      /// Gets the name of the fully qualified.
      /// </summary>
      /// <value>The name of the fully qualified.</value>
      public string FullyQualifiedName
      {
         get { return fullyQualifiedName; }
      }

      /// <summary>
      /// Gets the type of the required authorization context.
      /// </summary>
      /// <value>The type of the required authorization context.</value>
      public Type RequiredAuthorizationContextType
      {
         get { return requiredAuthorizationContextType; }
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
      /// </summary>
      /// <returns>
      /// A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
      /// </returns>
      public override string ToString()
      {
         // The id is printed in hex under the invariant culture. Reading .Name needs a non-null
         // required context type.
         return string.Format(CultureInfo.InvariantCulture, "Id: {0:x}, FullyQualifiedName: {1}, Description: {2}, RequiredAuthorizationContext: {3}", permissionId, fullyQualifiedName, description, requiredAuthorizationContextType.Name);
      }
      #endregion

      #region Productivity Permission Version Logic
      /// <summary>
      /// Module Id (Work Product ID combined with an instance)
      /// </summary>
      /// <value>Numerical Module ID</value>
      public short DatabaseModuleId
      {
         get
         {
            // Takes bits 24–39 of the id. For example, 0x0000_0012_3400_0000 gives 0x1234. Because
            // of the cast to short, 0x8000–0xFFFF come out negative, so 0xFFFF gives -1.
            return (short)((PermissionId >> 24) & 0xFFFF);
         }
      }

      /// <summary>
      /// Gets the Module Version (Baseline Year)
      /// </summary>
      /// <value>Module Version</value>
      public PermissionModuleVersion ModuleVersion
      {
         get
         {
            // Takes bits 44 and up, so 0x0000_1000_0000_0000 gives 1. Bits 40–43 feed neither
            // property. The shift is arithmetic, so a negative id gives a negative version.
            return (PermissionModuleVersion)(int)(PermissionId >> 44);
         }
      }
      #endregion
   }

   /// <summary>
   /// A permission object along with the claims granted status
   /// </summary>   
   public class PfxPermissionWithStatus
   {
      #region Constructors

      /// <summary>
      /// Initializes a new instance of the <see cref="PfxPermissionWithStatus"/> class.
      /// </summary>
      public PfxPermissionWithStatus()
      { }
      /// <summary>
      /// Initializes a new instance of the <see cref="PfxPermissionWithStatus"/> class.
      /// </summary>
      /// <param name="permissionIntID">The permission id.</param>        
      public PfxPermissionWithStatus(long permissionIntID)
      {
         // HasPermission stays false until a permission checker fills it in.
         PermissionID = permissionIntID;
      }

      #endregion

      #region Properties
      /// <summary>
      /// Gets or sets the permission id.
      /// </summary>
      /// <value>The permission id.</value>
      public long PermissionID
      {
         get { return permissionID; }
         set { permissionID = value; }
      }

      /// <summary>
      /// Gets or sets the has permission status.
      /// </summary>
      /// <value>The has permission status.</value>
      public bool HasPermission
      {
         // This value is written by the permission checker when the list is returned. The
         // parameterless constructor leaves it false, with PermissionID at 0.
         get { return hasPermission; }
         set { hasPermission = value; }
      }

      #endregion

      #region private member variables
      /// <summary>
      /// Permission Id.
      /// </summary>
      private long permissionID;

      /// <summary>
      /// The effective permission state after having resolved 
      /// security overrides and staff role permissions across all 
      /// projects and clients where the user has the permission required
      /// </summary>
      private bool hasPermission;
      #endregion
   }
}

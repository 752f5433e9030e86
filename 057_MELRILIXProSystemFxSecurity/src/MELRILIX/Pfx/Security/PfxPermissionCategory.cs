#region

using System;
using System.Globalization;
using Melrilix.ProSystemFx.Common;

#endregion

namespace MELRILIX.Pfx.Security
{
   /// <summary>
   /// Base class for all permission category implementation classes.
   /// </summary>
   public abstract class PfxPermissionCategory
   {
      #region Constructors

      /// <summary>
      /// Hide default constructor so that it cannot be called externally
      /// </summary>
      PfxPermissionCategory()
      {
         // Private, so no caller can use it. Derived classes must chain to the protected
         // constructor, and Create<T> also needs each subclass to declare its own public
         // parameterless constructor that passes a name.
         throw new InvalidOperationException(PermissionResourceManager.PfxPermissionResource("Class should not be instantiated using default constructor"));
      }

      /// <summary>
      /// Initializes the permission category with its name.
      /// </summary>
      /// <param name="name">Name of permission category</param>
      protected PfxPermissionCategory(string name)
      {
         // The name is stored as given, with no null or empty check. Name and ToString return it
         // unchanged.
         this.name = name;
      }
      #endregion

      #region Static Members
      /// <summary>
      /// Creates a permission category of the given type.
      /// </summary>
      /// <typeparam name="PermissionCategoryType">The permission category type to create.</typeparam>
      /// <returns>
      /// PermissionCategory
      /// </returns>
      public static PermissionCategoryType Create<PermissionCategoryType>() where PermissionCategoryType : PfxPermissionCategory, new()
      {
         // Same as new T(): it runs the subclass's public parameterless constructor. An exception
         // thrown by that constructor arrives wrapped in TargetInvocationException.
         return Activator.CreateInstance<PermissionCategoryType>();
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets the permission category name.
      /// </summary>
      /// <value>The name of the permission category.</value>
      public string Name
      {
         get { return name; }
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
         // The invariant culture keeps the text stable across locales. A null name formats as an
         // empty string.
         return string.Format(CultureInfo.InvariantCulture, "Permission Category Name: {0}", name);
      }
      #endregion

      #region Member Variables
      /// <summary>
      /// Name of permission category
      /// </summary>
      private readonly string name;
      #endregion
   }
}

using System.Security.Principal;

namespace Melrilix.ProSystemFx.Security
{
   /// <summary>
   /// The PFX IIdentity class wraps the functionality of GenericIdentity,
   /// and is used so that the calling code does not have to cast
   /// <see cref="IIdentity"/> objects to a specific instance of <see cref="IIdentity"/>
   /// </summary>
   public abstract class PfxIdentity : GenericIdentity
   {

      #region Public methods 
      /// <summary>
      /// Gets the claim.
      /// </summary>
      /// <typeparam name="T">The type of the claim.</typeparam>
      /// <param name="name">The claim's name.</param>
      /// <returns>The claim's value</returns>
      public abstract T Claims<T>(string name);
      #endregion

      #region Base class implementation
      #region Constructors and Destructors
      /// <summary>
      /// <para>Initializes a new instance of the <see cref="PfxIdentity"/> class from the specified name and type.</para>
      /// </summary>
      /// <param name="name"><para>The name of the user on whose behalf the code is running.</para></param>
      /// <param name="type"><para>The type of authentication used.</para></param>
      protected PfxIdentity(string name, string type)
         : base(name, type)
      {
      }

      /// <summary>
      /// <para>Initializes a new instance of the <see cref="PfxIdentity"/> class from the specified name.</para>
      /// </summary>
      /// <param name="name"><para>The name of the user on whose behalf the code is running.</para></param>
      protected PfxIdentity(string name)
         : base(name)
      {
      }
      #endregion
      #endregion
   }
}

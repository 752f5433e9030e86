using System;
using System.Security.Principal;

namespace Melrilix.ProSystemFx.Security
{
   /// <summary>
   /// Processes an authentication chain.
   /// First handler to be executed calls its successor's Process() method, 
   /// which calls its successor's Process() and so on down the chain.
   /// When the bottom of the chain is reached, execution bubbles back out, 
   /// and each handler in turn has the opportunity to deal with the result of 
   /// the handlers further down the chain.
   /// </summary>
   public abstract class PfxAuthenticationHandler : MarshalByRefObject
   {
      /// <summary>
      /// Processes the principal's security.
      /// </summary>
      /// <param name="principal">The principal to be processed</param>
      /// <returns>Possibly modified principal</returns>
      public abstract IPrincipal Process(IPrincipal principal);

      /// <summary>
      /// Gets or sets the Processing Chain's successor
      /// </summary>
      /// <value>The successor.</value>
      public PfxAuthenticationHandler Successor
      {
         // Null marks the bottom of the chain. Each Process implementation decides whether and
         // when to call its successor.
         get
         {
            return __successor;
         }
         set
         {
            // Replaces the rest of the chain from this point. The base class holds handlers as
            // MarshalByRefObject, so a successor may be a cross-domain proxy.
            __successor = value;
         }
      }

      #region MemberVariables
      /// <summary>
      /// Next <see cref="PfxAuthenticationHandler"/> in the chain
      /// </summary>
      private PfxAuthenticationHandler __successor;
      #endregion
   }
}

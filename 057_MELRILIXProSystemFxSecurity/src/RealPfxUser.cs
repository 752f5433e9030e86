using Melrilix.ProSystemFx.Security.Principal;

namespace Melrilix.ProSystemFx.Security
{
   public class RealPfxUser : PfxUser
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="RealPfxUser"/> class.
      /// </summary>
      /// <param name="principal">The principal.</param>
      /// <exception cref="UnrecognizedUserException">
      /// Thrown if the principal is null.
      /// Thrown if the principal is not a valid principal.
      /// </exception>
      internal RealPfxUser(PfxPrincipal principal)
      {
                
         // A null principal is reported as an unrecognized user, not as ArgumentNullException.
         if (principal == null)
            throw new UnrecognizedUserException();

         innerPrincipal = principal;

         // The identity must be a PfxIdentity. A plain GenericIdentity principal is rejected.
         innerIdentity = principal.Identity as PfxIdentity;
         if (innerIdentity == null)
            throw new UnrecognizedUserException();
      }
   }
}

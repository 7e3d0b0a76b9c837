// Stand-in for the host program's sign-in service, which is not part of this library: it answers
// IsAuthenticated() from a property that the caller sets, and starts signed out.
using Sebarf.Security.Interfaces;

namespace Sebarf.Security
{
    public class AuthenticationManagementService : IAuthenticationManagementService
    {
        public bool Authenticated { get; set; }

        #region IAuthenticationManagementService Members

        public bool IsAuthenticated()
        {
            return this.Authenticated;
        }

        #endregion
    }
}

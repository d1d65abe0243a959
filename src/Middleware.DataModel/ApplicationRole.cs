/*
 * Identity role with a nullable organization id and a system flag added as columns.
 */
using Microsoft.AspNetCore.Identity;

namespace Middleware.DataModel
{
    public class ApplicationRole : IdentityRole
    {
        public ApplicationRole() : base() { }

        public int? OrganizationId { get; set; }

        public bool System { get; set; }
    }//class: ApplicationRole
}//ns: Middleware.DataModel

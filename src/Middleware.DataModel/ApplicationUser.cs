/*
 * Subclasses Identity's IdentityUser without adding members; the constructor only calls the base
 * one.
 */
using Microsoft.AspNetCore.Identity;

namespace Middleware.DataModel
{
    public class ApplicationUser : IdentityUser
    {
        public ApplicationUser() : base() { }
    }//class: ApplicationUser
}//ns: Middleware.DataModel

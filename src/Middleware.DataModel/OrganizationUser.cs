/*
 * Links a user, identified by the string UserId, to one organization through OrganizationId, which
 * the Organization navigation resolves.
 */
namespace Middleware.DataModel
{
    public class OrganizationUser
    {
        public int Id { get; set; }                                             // PK - OrganizationUser.[Id]
        public string UserId { get; set; }                                      //      OrganizationUser.[UserId]
        public int OrganizationId { get; set;}                                  //      OrganizationUser.[OrganizationId]

        public virtual Organization Organization { get; set; }                  // FK (Organization.Id)
    }
}

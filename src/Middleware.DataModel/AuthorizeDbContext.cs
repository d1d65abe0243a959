/*
 * Identity database context over ApplicationUser and ApplicationRole with string keys, which makes
 * role-name uniqueness apply per organization id.
 */
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Middleware.DataModel
{
    public class AuthorizeDbContext : IdentityDbContext<ApplicationUser, ApplicationRole, string>
    {
        public AuthorizeDbContext(DbContextOptions options) : base(options) { }
        #region Methods
        protected override void OnModelCreating(ModelBuilder mb)
        {
            base.OnModelCreating(mb);
            // Runs after the base model is built, so the Identity role index on the name alone
            // already exists and can be removed.
            mb.Entity<ApplicationRole>(Configure);
        }//method: OnModelCreating

        public void Configure(EntityTypeBuilder<ApplicationRole> builder)
        {
            builder.HasIndex(r => new { NormalizedName=r.NormalizedName, OrganizationId=r.OrganizationId })  // RoleNameIndex
                .IsUnique(true)
                .HasName("RoleNameIndex");

            // Removing the index on NormalizedName alone lets the same role name repeat across
            // organization ids.
            builder.Metadata.RemoveIndex(
                new[] { builder.Property(r => r.NormalizedName).Metadata });
        }//method: Configure
        #endregion
    }//class: AuthorizeDbContext
}//ns: Middleware.DataModel

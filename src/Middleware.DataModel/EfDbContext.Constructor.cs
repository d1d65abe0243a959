/*
 * Builds the EF Core context from caller-supplied options, passing them unchanged to DbContext.
 */
using Microsoft.EntityFrameworkCore;

namespace Middleware.DataModel
{

    public partial class EfDbContext : DbContext
    {
        public EfDbContext(DbContextOptions<EfDbContext> options)
            : base(options)
        {
        }
    }
}

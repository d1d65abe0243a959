using Microsoft.EntityFrameworkCore;

namespace Middleware.DataModel
{

    public partial class EfDbContext : DbContext
    {
        private int longRunningQuerySeconds = 300;

        public EfDbContext(DbContextOptions<EfDbContext> options)
            : base(options)
        {
        }
    }
}

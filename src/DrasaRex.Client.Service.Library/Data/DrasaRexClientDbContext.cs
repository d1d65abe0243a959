/*
 * Gives Entity Framework Core access to the client's tables, which are kept in one SQLite file
 * beside the running assembly. Both constructors reach OnConfiguring, which sets that file as the
 * data source.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.IO;
using System.Reflection;

namespace DrasaRex.Client.Service.Library
{
    public class DrasaRexClientDbContext : DbContext
    {
        #region constructor

        public DrasaRexClientDbContext() { }
        public DrasaRexClientDbContext(DbContextOptions<DrasaRexClientDbContext> options) : base(options) { }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // A null directory becomes empty and then gains a separator, so the file path starts
            // at the root; "C:\app" becomes "C:\app\DrasaRex.Client.Service.Library.db".
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) ?? "";
            if (!path.EndsWith(Path.DirectorySeparatorChar))
                path += Path.DirectorySeparatorChar;

            // SQLite does not enforce foreign key constraints on this connection.
            optionsBuilder.UseSqlite($"Foreign Keys=False;Data Source={path}DrasaRex.Client.Service.Library.db");
        }

        protected override void OnModelCreating(ModelBuilder builder)
        {
            // Alert IDs are generated by the database when a row is inserted, not set by callers.
            builder.Entity<Alert>().Property(x => x.ID).ValueGeneratedOnAdd();
        }

        #endregion constructor

        #region properties

        public DbSet<Alert> Alerts { get; set; }

        public DbSet<CreditTransfer> CreditTransfers { get; set; }

        public DbSet<IntelLogfile> IntelLogfiles { get; set; }

        public DbSet<IntelTransaction> IntelTransactions { get; set; }

        public DbSet<JobState> JobStates { get; set; }

        public DbSet<MsaTransaction> MsaTransactions { get; set; }

        public DbSet<Product> Products { get; set; }

        public DbSet<Provider> Providers { get; set; }

        public DbSet<Purchase> Purchases { get; set; }

        public DbSet<Setting> Settings { get; set; }

        public DbSet<Vending> Vendings { get; set; }

        #endregion properties
    }
}

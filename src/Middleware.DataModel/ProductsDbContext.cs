/*
 * Entity Framework Core context for the barcode, product and product media tables; each entity's
 * COUNTER key is configured as a required, database-generated identity column.
 */
using Microsoft.EntityFrameworkCore;

namespace Middleware.DataModel
{
	public class ProductsDbContext : DbContext
	{
		public ProductsDbContext(DbContextOptions<ProductsDbContext> options):
			base(options)
		{ }

		protected override void OnModelCreating(ModelBuilder builder)
		{
			builder.Entity<TBL_BARCODE>().Property(x => x.COUNTER).UseIdentityColumn().IsRequired();
			builder.Entity<TBL_PRODUCT>().Property(x => x.COUNTER).UseIdentityColumn().IsRequired();
			builder.Entity<TBL_PRODUCT_MEDIA>().Property(x => x.COUNTER).UseIdentityColumn().IsRequired();

			// Explicit table names are needed because EF Core would otherwise name each table
			// after its DbSet property, such as TBL_BARCODES.
			builder.Entity<TBL_BARCODE>().ToTable("TBL_BARCODE");
			builder.Entity<TBL_PRODUCT>().ToTable("TBL_PRODUCT");
			builder.Entity<TBL_PRODUCT_MEDIA>().ToTable("TBL_PRODUCT_MEDIA");
		}

		public virtual DbSet<TBL_BARCODE> TBL_BARCODES { get; set; }
		public virtual DbSet<TBL_PRODUCT> TBL_PRODUCTS { get; set; }
		public virtual DbSet<TBL_PRODUCT_MEDIA> TBL_PRODUCT_MEDIAS { get; set; }
	}
}

/*
 * Checks that the two EF Core contexts can build their schema on SQLite and round-trip rows. Each
 * test opens one in-memory SQLite connection and hands that same open connection to two context
 * instances. The first instance creates the schema and saves; the second reads back, so the values
 * come from the database and not from entities the first context still tracks.
 */
using System;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Middleware.DataModel;
using Xunit;

namespace Middleware.Tests
{
    public class DbContextTests
    {
        /// <summary>
        /// Binds the context to an existing connection, which it uses as given instead of opening
        /// its own.
        /// </summary>
        private static DbContextOptions<T> Options<T>(SqliteConnection connection) where T : DbContext
            => new DbContextOptionsBuilder<T>().UseSqlite(connection).Options;

        [Fact]
        public void ProductsDbContext_CreatesSchemaAndStoresRows()
        {
            // An in-memory database lives only while its connection is open, so the connection
            // outlives both contexts for the whole test.
            using var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            using (var db = new ProductsDbContext(Options<ProductsDbContext>(connection)))
            {
                // EnsureCreated returns true only when it had to create the schema, which a new
                // in-memory database always needs.
                Assert.True(db.Database.EnsureCreated());
                var product = new TBL_PRODUCT { PRODUCT_NAME = "Cola", PRODUCT_SIZE = 12.5m, SERVINGS_PER_CONTAINER = 1.5m, TIME_STAMP = new DateTime(2024, 5, 1) };
                db.TBL_PRODUCTS.Add(product);
                db.SaveChanges();
                // COUNTER is filled in by the first SaveChanges, so the barcode and media rows can
                // point at the product only after that save.
                db.TBL_BARCODES.Add(new TBL_BARCODE { C_PRODUCT = product.COUNTER, BARCODE = "049000050103" });
                db.TBL_PRODUCT_MEDIAS.Add(new TBL_PRODUCT_MEDIA { C_PRODUCT = product.COUNTER, MEDIA = new byte[] { 1, 2, 3 }, FILE_FORMAT = "png" });
                db.SaveChanges();
            }
            using (var db = new ProductsDbContext(Options<ProductsDbContext>(connection)))
            {
                var product = db.TBL_PRODUCTS.Single();
                Assert.Equal(("Cola", 12.5m, 1.5m), (product.PRODUCT_NAME, product.PRODUCT_SIZE, product.SERVINGS_PER_CONTAINER));
                Assert.Equal("049000050103", db.TBL_BARCODES.Single(b => b.C_PRODUCT == product.COUNTER).BARCODE);
                Assert.Equal(new byte[] { 1, 2, 3 }, db.TBL_PRODUCT_MEDIAS.Single(m => m.C_PRODUCT == product.COUNTER).MEDIA);
            }
        }

        [Fact]
        public void AuthorizeDbContext_CreatesSchemaAndStoresUsersAndRoles()
        {
            using var connection = new SqliteConnection("Data Source=:memory:");
            connection.Open();
            using (var db = new AuthorizeDbContext(Options<AuthorizeDbContext>(connection)))
            {
                Assert.True(db.Database.EnsureCreated());
                var user = new ApplicationUser { UserName = "kiosk.admin", NormalizedUserName = "KIOSK.ADMIN", Email = "admin@example.com" };
                var role = new ApplicationRole { Name = "Operator", NormalizedName = "OPERATOR", OrganizationId = 7, System = true };
                db.Users.Add(user);
                db.Roles.Add(role);
                // The link row uses the Ids the new user and role already hold before anything is
                // saved.
                db.UserRoles.Add(new Microsoft.AspNetCore.Identity.IdentityUserRole<string> { UserId = user.Id, RoleId = role.Id });
                db.SaveChanges();
            }
            using (var db = new AuthorizeDbContext(Options<AuthorizeDbContext>(connection)))
            {
                var user = db.Users.Single(u => u.NormalizedUserName == "KIOSK.ADMIN");
                var role = db.Roles.Single(r => r.Id == db.UserRoles.Single(ur => ur.UserId == user.Id).RoleId);
                Assert.Equal(("admin@example.com", "Operator", 7, true), (user.Email, role.Name, role.OrganizationId, role.System));
                // The same normalized name under another OrganizationId is accepted, so two
                // OPERATOR roles exist after this save.
                db.Roles.Add(new ApplicationRole { Name = "Operator", NormalizedName = "OPERATOR", OrganizationId = 8 });
                db.SaveChanges();
                Assert.Equal(2, db.Roles.Count(r => r.NormalizedName == "OPERATOR"));
                // Repeating both the name and OrganizationId 8 must make the database reject the
                // save, so role names are unique per organization.
                db.Roles.Add(new ApplicationRole { Name = "Operator", NormalizedName = "OPERATOR", OrganizationId = 8 });
                Assert.Throws<DbUpdateException>(() => db.SaveChanges());
            }
        }
    }
}

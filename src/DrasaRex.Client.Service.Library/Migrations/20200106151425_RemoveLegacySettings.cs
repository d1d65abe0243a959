/*
 * EF Core migration that deletes three rows from the Settings table, picking each row by its Name
 * key; reverting it runs no operations, so the deleted rows are not put back.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DrasaRex.Client.Service.Library.Migrations
{
    [DbContext(typeof(DrasaRexClientDbContext))]
    [Migration("20200106151425_RemoveLegacySettings")]
    public class RemoveLegacySettings : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each array element is the Name value of one row to delete.
            migrationBuilder.DeleteData(
                table: "Settings",
                keyColumn: "Name",
                keyColumnType: "TEXT",
                keyValues: new object[]
                {
                    "Middleware_URI",
                    "Middleware_Username",
                    "Middleware_Password"
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }
    }
}

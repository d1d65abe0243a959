using Microsoft.EntityFrameworkCore.Migrations;

namespace DrasaRex.Client.Service.Library.Migrations
{
    public class RemoveLegacySettings : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DeleteData(
                table: "Settings",
                keyColumn: "Name",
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

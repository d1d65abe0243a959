/*
 * This migration builds the client's SQLite schema from nothing: eleven tables with their primary
 * keys, foreign keys and one index per foreign-key column. Up creates parent tables (Purchases,
 * Products) before the tables whose foreign keys name them, and creates CreditTransfers last
 * because it references both Purchases and Vendings. Down drops all eleven tables in the reverse
 * dependency order. The delete rules differ by table: providers and vendings cascade from their
 * parents, while credit transfers block deletion of the purchase or vending they reference.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace DrasaRex.Client.Service.Library.Migrations
{
    /// <summary>
    /// DbContext binds this migration to DrasaRexClientDbContext, so EF tooling applies it only for
    /// that context. The Migration id is what EF records in its history table, so renaming it makes
    /// an already-migrated database look unmigrated.
    /// </summary>
    [DbContext(typeof(DrasaRexClientDbContext))]
    [Migration("20191210000000_InitialCreate")]
    public class InitialCreate : Migration
    {
        /// <summary>
        /// Up creates the tables in an order where every foreign key names a table created earlier
        /// in this method.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Alerts mirrors Alert: ID autoincrements, and SelectionNumber is nullable to match
            // its int? property.
            migrationBuilder.CreateTable(
                name: "Alerts",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    LastSent = table.Column<DateTime>(nullable: false),
                    SelectionNumber = table.Column<int>(nullable: true),
                    Subject = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Alerts", x => x.ID));

            // Filename is a text primary key with no autoincrement, so inserting a name already
            // present fails with a key violation instead of adding a second row.
            migrationBuilder.CreateTable(
                name: "IntelLogfiles",
                columns: table => new
                {
                    Filename = table.Column<string>(nullable: false),
                    Processed = table.Column<bool>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_IntelLogfiles", x => x.Filename));

            // PppId is the text primary key, while WwwId may be null; the same duplicate-key rule
            // as IntelLogfiles applies.
            migrationBuilder.CreateTable(
                name: "IntelTransactions",
                columns: table => new
                {
                    PppId = table.Column<string>(nullable: false),
                    WwwId = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_IntelTransactions", x => x.PppId));

            // JobStates uses Name as its key, and only Value may be null.
            migrationBuilder.CreateTable(
                name: "JobStates",
                columns: table => new
                {
                    Name = table.Column<string>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    LastUpdated = table.Column<DateTime>(nullable: false),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_JobStates", x => x.Name));

            // The primary key is a DateTime, so two transactions stamped with the same instant
            // collide; BadgeNum is the only nullable column.
            migrationBuilder.CreateTable(
                name: "MsaTransactions",
                columns: table => new
                {
                    TransactionDate = table.Column<DateTime>(nullable: false),
                    BadgeNum = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_MsaTransactions", x => x.TransactionDate));

            // Products is created before Vendings because Vendings.ProductID references
            // Products.ID.
            migrationBuilder.CreateTable(
                name: "Products",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    ProductCode = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Products", x => x.ID));

            // Purchases is the parent of three tables (Providers, Vendings, CreditTransfers), so
            // it is created ahead of all of them. Its DateTime and int columns are NOT NULL and
            // mirror the non-nullable properties.
            migrationBuilder.CreateTable(
                name: "Purchases",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    BadgeNum = table.Column<string>(nullable: true),
                    EndTime = table.Column<DateTime>(nullable: false),
                    NumberOfProducts = table.Column<int>(nullable: false),
                    Processed = table.Column<bool>(nullable: false),
                    PurchaseNumber = table.Column<string>(nullable: true),
                    StartTime = table.Column<DateTime>(nullable: false)
                },
                constraints: table => table.PrimaryKey("PK_Purchases", x => x.ID));

            // Settings is keyed by Name; Revision and IsLocal are required, and only Value may be
            // null.
            migrationBuilder.CreateTable(
                name: "Settings",
                columns: table => new
                {
                    Name = table.Column<string>(nullable: false),
                    Created = table.Column<DateTime>(nullable: false),
                    IsLocal = table.Column<bool>(nullable: false),
                    LastUpdated = table.Column<DateTime>(nullable: false),
                    Revision = table.Column<int>(nullable: false),
                    Value = table.Column<string>(nullable: true)
                },
                constraints: table => table.PrimaryKey("PK_Settings", x => x.Name));

            // Providers keeps the property casing Id and PurchaseId, unlike the ID spelling used
            // by the other tables, because column names follow property names exactly.
            migrationBuilder.CreateTable(
                name: "Providers",
                columns: table => new
                {
                    Id = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    PppCanPay = table.Column<bool>(nullable: false),
                    PppId = table.Column<string>(nullable: true),
                    PppStatus = table.Column<string>(nullable: true),
                    ProviderIsGlobal = table.Column<bool>(nullable: false),
                    ProviderName = table.Column<string>(nullable: true),
                    PurchaseId = table.Column<int>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Providers", x => x.Id);
                    // Cascade means deleting a purchase also deletes its providers. Because
                    // PurchaseId is non-nullable, a provider cannot exist without a purchase.
                    table.ForeignKey("FK_Providers_Purchases_PurchaseId", x => x.PurchaseId, "Purchases", "ID", onDelete: ReferentialAction.Cascade);
                });

            // Vendings references two parents, Products and Purchases, both created above.
            migrationBuilder.CreateTable(
                name: "Vendings",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Processed = table.Column<bool>(nullable: false),
                    ProductDeliveryPrice = table.Column<decimal>(nullable: false),
                    ProductID = table.Column<int>(nullable: false),
                    ProductIndex = table.Column<int>(nullable: false),
                    ProductName = table.Column<string>(nullable: true),
                    ProductOriginalPrice = table.Column<decimal>(nullable: false),
                    PurchaseID = table.Column<int>(nullable: false),
                    Status = table.Column<string>(nullable: true),
                    VendedOn = table.Column<DateTime>(nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Vendings", x => x.ID);
                    // Cascade from Products: deleting a product deletes every vending that
                    // recorded it.
                    table.ForeignKey("FK_Vendings_Products_ProductID", x => x.ProductID, "Products", "ID", onDelete: ReferentialAction.Cascade);
                    // Cascade from Purchases: deleting a purchase removes its vendings as part of
                    // the same delete.
                    table.ForeignKey("FK_Vendings_Purchases_PurchaseID", x => x.PurchaseID, "Purchases", "ID", onDelete: ReferentialAction.Cascade);
                });

            // CreditTransfers is created last because its two foreign keys point at Purchases and
            // Vendings.
            migrationBuilder.CreateTable(
                name: "CreditTransfers",
                columns: table => new
                {
                    ID = table.Column<int>(nullable: false).Annotation("Sqlite:Autoincrement", true),
                    Amount = table.Column<decimal>(nullable: true),
                    CreditAfter = table.Column<decimal>(nullable: false),
                    CreditBefore = table.Column<decimal>(nullable: false),
                    PaymentProvider = table.Column<string>(nullable: true),
                    PurchaseID = table.Column<int>(nullable: true),
                    Type = table.Column<string>(nullable: true),
                    VendingID = table.Column<int>(nullable: true)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_CreditTransfers", x => x.ID);
                    // Restrict blocks deleting a purchase while any credit transfer still names
                    // it. A transfer with a null PurchaseID is not affected.
                    table.ForeignKey("FK_CreditTransfers_Purchases_PurchaseID", x => x.PurchaseID, "Purchases", "ID", onDelete: ReferentialAction.Restrict);
                    // Restrict here interacts with the vending cascade. Take purchase 5 with
                    // vending 9, and a transfer with VendingID 9 and a null PurchaseID. Deleting
                    // purchase 5 cascades to vending 9, which this rule then blocks, so the whole
                    // delete fails.
                    table.ForeignKey("FK_CreditTransfers_Vendings_VendingID", x => x.VendingID, "Vendings", "ID", onDelete: ReferentialAction.Restrict);
                });

            // Each foreign-key column gets its own index, so finding children by parent and
            // checking them when a parent is deleted does not scan the whole table.
            migrationBuilder.CreateIndex("IX_CreditTransfers_PurchaseID", "CreditTransfers", "PurchaseID");
            migrationBuilder.CreateIndex("IX_CreditTransfers_VendingID", "CreditTransfers", "VendingID");
            migrationBuilder.CreateIndex("IX_Providers_PurchaseId", "Providers", "PurchaseId");
            migrationBuilder.CreateIndex("IX_Vendings_ProductID", "Vendings", "ProductID");
            migrationBuilder.CreateIndex("IX_Vendings_PurchaseID", "Vendings", "PurchaseID");
        }

        /// <summary>
        /// Down removes the whole schema, leaving no table from this migration.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Children come first: CreditTransfers before Vendings and Purchases, and Providers
            // and Vendings before Products and Purchases. The tables without foreign keys sit in
            // between, where their position does not matter.
            foreach (string table in new[] { "CreditTransfers", "Providers", "Vendings", "Alerts", "IntelLogfiles", "IntelTransactions", "JobStates", "MsaTransactions", "Products", "Purchases", "Settings" })
            {
                migrationBuilder.DropTable(table);
            }
        }
    }
}

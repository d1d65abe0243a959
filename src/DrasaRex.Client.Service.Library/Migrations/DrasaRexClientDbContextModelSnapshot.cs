/*
 * Records the full EF Core model that the migrations have built so far: every entity's columns,
 * keys, indexes, table names and the relationships between them. EF Core compares this snapshot
 * with the current DbContext model to work out what the next migration must change, so it has to
 * stay in step with the latest migration. Entities are named by string here, so the snapshot does
 * not depend on the entity classes still existing in that form. Relationships are declared after
 * all entities, in extra Entity blocks for the dependent types.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace DrasaRex.Client.Service.Library.Migrations
{
    [DbContext(typeof(DrasaRexClientDbContext))]
    internal class DrasaRexClientDbContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Tooling version annotation that EF Core writes; it does not affect the schema.
            modelBuilder
                .HasAnnotation("ProductVersion", "2.2.6-servicing-10079");

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Alert", b =>
                {
                    // Integer key the database generates on insert, so new rows are added with ID
                    // left at its default.
                    b.Property<int>("ID")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("LastSent");

                    // Nullable, so an alert can be stored without a selection number.
                    b.Property<int?>("SelectionNumber");

                    b.Property<string>("Subject");

                    b.HasKey("ID");

                    b.ToTable("Alerts");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.CreditTransfer", b =>
                {
                    b.Property<int>("ID")
                        .ValueGeneratedOnAdd();

                    // Amount is nullable, while the before and after credit balances are required.
                    b.Property<decimal?>("Amount");

                    b.Property<decimal>("CreditAfter");

                    b.Property<decimal>("CreditBefore");

                    b.Property<string>("PaymentProvider");

                    // Both foreign keys are nullable, so a transfer may belong to a purchase, a
                    // vending, both or neither.
                    b.Property<int?>("PurchaseID");

                    b.Property<string>("Type");

                    b.Property<int?>("VendingID");

                    b.HasKey("ID");

                    // Indexes on the foreign key columns serve lookups of a purchase's or a
                    // vending's transfers.
                    b.HasIndex("PurchaseID");

                    b.HasIndex("VendingID");

                    b.ToTable("CreditTransfers");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.IntelLogfile", b =>
                {
                    // The file name itself is the key, so each log file can be recorded only once.
                    b.Property<string>("Filename")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Processed");

                    b.HasKey("Filename");

                    b.ToTable("IntelLogfiles");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.IntelTransaction", b =>
                {
                    b.Property<string>("PppId")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("WwwId");

                    b.HasKey("PppId");

                    b.ToTable("IntelTransactions");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.JobState", b =>
                {
                    b.Property<string>("Name")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("Created");

                    b.Property<System.DateTime>("LastUpdated");

                    b.Property<string>("Value");

                    b.HasKey("Name");

                    b.ToTable("JobStates");
                });

            // TransactionDate is the primary key and has no generated value, so the application
            // supplies it and two transactions with the same timestamp cannot both be stored.
            modelBuilder.Entity("DrasaRex.Client.Service.Library.MsaTransaction", b =>
                {
                    b.Property<System.DateTime>("TransactionDate");

                    b.Property<string>("BadgeNum");

                    b.HasKey("TransactionDate");

                    b.ToTable("MsaTransactions");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Product", b =>
                {
                    b.Property<int>("ID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("ProductCode");

                    b.HasKey("ID");

                    b.ToTable("Products");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Provider", b =>
                {
                    b.Property<int>("Id")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("PppCanPay");

                    b.Property<string>("PppId");

                    b.Property<string>("PppStatus");

                    b.Property<bool>("ProviderIsGlobal");

                    b.Property<string>("ProviderName");

                    // Non-nullable, so every provider row must reference a purchase.
                    b.Property<int>("PurchaseId");

                    b.HasKey("Id");

                    b.HasIndex("PurchaseId");

                    b.ToTable("Providers");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Purchase", b =>
                {
                    b.Property<int>("ID")
                        .ValueGeneratedOnAdd();

                    b.Property<string>("BadgeNum");

                    b.Property<System.DateTime>("EndTime");

                    b.Property<int>("NumberOfProducts");

                    b.Property<bool>("Processed");

                    b.Property<string>("PurchaseNumber");

                    b.Property<System.DateTime>("StartTime");

                    b.HasKey("ID");

                    b.ToTable("Purchases");
                });

            // Settings rows are keyed by Name; the RemoveLegacySettings migration deletes rows by
            // this key.
            modelBuilder.Entity("DrasaRex.Client.Service.Library.Setting", b =>
                {
                    b.Property<string>("Name")
                        .ValueGeneratedOnAdd();

                    b.Property<System.DateTime>("Created");

                    b.Property<bool>("IsLocal");

                    b.Property<System.DateTime>("LastUpdated");

                    b.Property<int>("Revision");

                    b.Property<string>("Value");

                    b.HasKey("Name");

                    b.ToTable("Settings");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Vending", b =>
                {
                    b.Property<int>("ID")
                        .ValueGeneratedOnAdd();

                    b.Property<bool>("Processed");

                    b.Property<decimal>("ProductDeliveryPrice");

                    // ProductID and PurchaseID are required foreign keys, both configured below to
                    // cascade deletes.
                    b.Property<int>("ProductID");

                    b.Property<int>("ProductIndex");

                    b.Property<string>("ProductName");

                    b.Property<decimal>("ProductOriginalPrice");

                    b.Property<int>("PurchaseID");

                    b.Property<string>("Status");

                    b.Property<System.DateTime>("VendedOn");

                    b.HasKey("ID");

                    b.HasIndex("ProductID");

                    b.HasIndex("PurchaseID");

                    b.ToTable("Vendings");
                });

            // CreditTransfer has no navigation of its own; the purchase and the vending each
            // expose a CreditTransfers collection. No OnDelete is recorded for these optional
            // keys, so EF Core's default for optional relationships applies instead of a cascade.
            modelBuilder.Entity("DrasaRex.Client.Service.Library.CreditTransfer", b =>
                {
                    b.HasOne("DrasaRex.Client.Service.Library.Purchase")
                        .WithMany("CreditTransfers")
                        .HasForeignKey("PurchaseID");

                    b.HasOne("DrasaRex.Client.Service.Library.Vending")
                        .WithMany("CreditTransfers")
                        .HasForeignKey("VendingID");
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Provider", b =>
                {
                    // Deleting a purchase deletes its providers as well.
                    b.HasOne("DrasaRex.Client.Service.Library.Purchase")
                        .WithMany("Providers")
                        .HasForeignKey("PurchaseId")
                        .OnDelete(DeleteBehavior.Cascade);
                });

            modelBuilder.Entity("DrasaRex.Client.Service.Library.Vending", b =>
                {
                    // Vending has a Product navigation, but Product has no collection back, hence
                    // the empty WithMany.
                    b.HasOne("DrasaRex.Client.Service.Library.Product", "Product")
                        .WithMany()
                        .HasForeignKey("ProductID")
                        .OnDelete(DeleteBehavior.Cascade);

                    // Deleting a purchase cascades to its vendings; together with the cascade on
                    // Product, deleting a product removes every vending that used it.
                    b.HasOne("DrasaRex.Client.Service.Library.Purchase")
                        .WithMany("Vendings")
                        .HasForeignKey("PurchaseID")
                        .OnDelete(DeleteBehavior.Cascade);
                });
#pragma warning restore 612, 618
        }
    }
}

/*
 * Builds the Entity Framework Core model for this context in two groups. The first group maps
 * read-only result shapes (sales lists, exports, reports, statistics and procedure results) to
 * entity types. Some of these get a chosen key and the rest are keyless. The second group gives
 * each persisted entity an SQL Server identity key and declares how the entities relate, including
 * which deletes cascade. Several relationships are described from both ends in separate
 * statements; EF Core merges them into one relationship, so their order does not matter. A setting
 * made twice has the same effect as making it once.
 */
using Middleware.DataModel.DTO.v2;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;

namespace Middleware.DataModel
{
    public partial class EfDbContext : DbContext
    {
        /// <summary>
        /// EF Core calls this when it first builds the model for this context type and then caches
        /// that model, so nothing here runs again for each new context instance. Every entity type
        /// registered below takes part in queries and, unless it is keyless, in change tracking.
        /// </summary>
        protected override void OnModelCreating(ModelBuilder builder)
        {
            // SaleList rows are identified by Id alone. A bare Property call only names a member
            // that the conventions already map; it sets no column type, length or nullability.
            builder.Entity<SaleList>(entity =>
            {
                entity.HasKey(item => item.Id);
                entity.Property(item => item.TransactionDate);
                entity.Property(item => item.EquipmentId);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.ClientName);
                entity.Property(item => item.LocationName);
                entity.Property(item => item.Total);
                // RecordsFiltered and RecordsTotal are ordinary mapped columns, so each returned
                // row carries its own copy of these values.
                entity.Property(item => item.RecordsFiltered);
                entity.Property(item => item.RecordsTotal);
            });

            // The key here is a count rather than an identifier. In a tracked query, two rows with
            // the same SalesCount resolve to one entity instance.
            builder.Entity<SaleListCounts>(entity =>
            {
                entity.HasKey(item => item.SalesCount);                
            });
            // SaleListExport is keyed by Id, so a tracked query returns at most one instance per
            // Id even if the SQL yields more rows.
            builder.Entity<SaleListExport>(entity =>
            {
                entity.HasKey(item => item.Id);
                entity.Property(item => item.EquipmentId);
                entity.Property(item => item.Name);
                entity.Property(item => item.Client);
                entity.Property(item => item.Location);
                // Name is named a second time. The call returns the same property builder, so the
                // mapping is unchanged.
                entity.Property(item => item.Name);
                entity.Property(item => item.TransactionDate);
                entity.Property(item => item.ProductTotal);
                entity.Property(item => item.TaxTotal);
                entity.Property(item => item.FeeTotal);
                entity.Property(item => item.DiscountTotal);
                entity.Property(item => item.Total);
            });
            // The key combines Id and ProductCode, giving one row per product within an Id. For
            // example, Id 10 with products A and B gives the keys (10, A) and (10, B), which stay
            // distinct.
            builder.Entity<SaleListItemExport>(entity =>
            {
                entity.HasKey(item => new { item.Id, item.ProductCode });
                entity.Property(item => item.EquipmentId);
                entity.Property(item => item.Name);
                entity.Property(item => item.Client);
                entity.Property(item => item.Location);
                // This repeat of Name likewise leaves the mapping unchanged.
                entity.Property(item => item.Name);
                entity.Property(item => item.TransactionDate);
                entity.Property(item => item.Price);
                entity.Property(item => item.Tax1);
                entity.Property(item => item.TaxRate1);
                entity.Property(item => item.Fee);
                entity.Property(item => item.Deposit);
                entity.Property(item => item.Discount);
            });
            // Each row is identified by OrgName, so in tracked queries two rows with the same name
            // collapse to one instance.
            builder.Entity<ReportMonthlyEquipmentBillingList>(entity =>
            {
                entity.HasKey(item => item.OrgName);
                entity.Property(item => item.VMS);
                entity.Property(item => item.EquipmentCount);
            });
            // The five-part key keeps rows distinct when they differ in any of affiliate,
            // location, kiosk, description or payment method. Rows that match on all five share an
            // identity when tracked.
            builder.Entity<ReportTalveNoMonthlySales>(entity =>
            {
                entity.HasKey(item => new { item.Affiliate, item.Location, item.Kiosk, item.Description, item.PaymentMethod });
                entity.Property(item => item.NumberPurchased);
                entity.Property(item => item.Gross);
                entity.Property(item => item.NetUnitPrice);
                entity.Property(item => item.TotalNetSales);
            });
            // The key is Affiliate plus PositionId. The separate Property call on PositionId adds
            // nothing, because key members are already mapped properties.
            builder.Entity<ReportProgramEquipmentBilling>(entity =>
            {
                entity.HasKey(item => new { item.Affiliate, item.PositionId });
                entity.Property(item => item.Invoice);
                entity.Property(item => item.PositionId);
                entity.Property(item => item.LocationId);
                entity.Property(item => item.MID);
                entity.Property(item => item.TID);
                entity.Property(item => item.ActivationDate);
            });
            // Rows are unique per organization, contact type, topic and channel. The counts and
            // names that follow are plain columns outside the key.
            builder.Entity<ReportContactChannels>(entity =>
            {
                entity.HasKey(item => new { item.OrganizationId, item.ContactType, item.ContactTopic, item.ContactChannel });
                entity.Property(item => item.Organization);
                entity.Property(item => item.ContactRecipient);
                entity.Property(item => item.ContactCount);
            });
            // EquipmentCount serves as the key, so a query that yields two rows with equal counts
            // is tracked as one instance.
            builder.Entity<DashboardEquipmentStats>(entity =>
            {
                entity.HasKey(item => item.EquipmentCount);
                entity.Property(item => item.EquipmentOnlineCount);
            });
            // Heartbeat rows are identified by Id. LastHeartbeat and Percentage are mapped by
            // convention with no extra column settings.
            builder.Entity<EquipmentHeartbeats>(entity =>
            {
                entity.HasKey(item => item.Id);
                entity.Property(item => item.Name);
                entity.Property(item => item.Location);
                entity.Property(item => item.LastHeartbeat);
                entity.Property(item => item.Percentage);
            });
            // StartDate is the key, so two periods that start at the same moment share an identity
            // when tracked.
            builder.Entity<CollectionPeriodsByEquipment>(entity =>
            {
                entity.HasKey(item => item.StartDate);
                entity.Property(item => item.EndDate);
            });
            // The member names inside the anonymous key type are not used by EF Core; the key is
            // the three properties in the order listed.
            builder.Entity<ReportRestock>(entity =>
            {
                entity.HasKey(item => new { EquipmentName = item.EquipmentName, LocationName = item.LocationName, ProductCode = item.ProductCode });
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.LocationName);
                entity.Property(item => item.ProductCode);
                entity.Property(item => item.ProductName);
                entity.Property(item => item.ProductQuantity);
            });
            // Image rows are keyed by Id. Data and the three PDB_ identifiers are plain columns
            // with no size or relationship settings here.
            builder.Entity<EquipmentProductImage>(entity =>
            {
                entity.HasKey(item => item.Id);

                entity.Property(item => item.Created);
                entity.Property(item => item.Data);
                entity.Property(item => item.DataFileGuid);
                entity.Property(item => item.Filename);
                entity.Property(item => item.PDB_NutrLand_Id);
                entity.Property(item => item.PDB_NutrPort_Id);
                entity.Property(item => item.PDB_Thumb_Id);
                entity.Property(item => item.LastUpdated);
                entity.Property(item => item.MimeType);
                entity.Property(item => item.OrganizationId);
            });
            // SaleId alone identifies each row. The other members are mapped by convention without
            // extra configuration.
            builder.Entity<UnprocessedVALVITRASalesByOrg>(entity =>
            {
                entity.HasKey(item => item.SaleId);
                entity.Property(item => item.External_Reference_ID);
                entity.Property(item => item.POS_ID);
                entity.Property(item => item.Price);
                entity.Property(item => item.Product_Description);
                entity.Property(item => item.Quantity);
                entity.Property(item => item.Scancode);
                entity.Property(item => item.Source_ID);
                entity.Property(item => item.TimestampDate);
                entity.Property(item => item.VALVITRA_ID);
            });
            // Organizations are ranked by name, and Name is the key, so two organizations sharing
            // a name would merge in a tracked query.
            builder.Entity<RankOrgsBySalesForPeriod>(entity =>
            {
                entity.HasKey(item => item.Name);
                entity.Property(item => item.TransactionCount);
            });
            // Keyed by EquipmentId, so one row per piece of equipment is expected.
            builder.Entity<RankEquipmentBySalesForPeriod>(entity =>
            {
                entity.HasKey(item => item.EquipmentId);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.OrganizationId);
                entity.Property(item => item.OrganizationName);
                entity.Property(item => item.TransactionCount);
            });
            // Each time bucket is keyed by TransactionTime, giving one DocCount per distinct time
            // value.
            builder.Entity<StatsVmsMessagesOverTime>(entity =>
            {
                entity.HasKey(item => item.TransactionTime);
                entity.Property(item => item.DocCount);
            });
            // Keyed by EquipmentId, giving one TotalSales value per piece of equipment.
            builder.Entity<StatsRankEquipmentBySales>(entity =>
            {
                entity.HasKey(item => item.EquipmentId);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.OrganizationId);
                entity.Property(item => item.OrganizationName);
                entity.Property(item => item.TotalSales);
            });
            // Keyed by SaleDate, so a tracked query yields one instance per date.
            builder.Entity<StatsSalesOverTime>(entity =>
            {
                entity.HasKey(item => item.SaleDate);
                entity.Property(item => item.SalesTotal);
                entity.Property(item => item.TransactionCount);
            });
            // The composite key lets the same ProductCode appear once for each organization.
            builder.Entity<StatsTopSellersByVolume>(entity =>
            {
                entity.HasKey(item => new { OrganizationId = item.OrganizationId, ProductCode = item.ProductCode });
                entity.Property(item => item.OrganizationName);
                entity.Property(item => item.ProductName);
                entity.Property(item => item.Quantity);
            });
            // Keyed by EventType, giving one Occurrences count per type.
            builder.Entity<StatsRankEventTypesByVolume>(entity =>
            {
                entity.HasKey(item => item.EventType);
                entity.Property(item => item.Occurrences);
            });
            // Equipment is ranked within an organization: the key pairs OrganizationId with
            // EquipmentId.
            builder.Entity<StatsRankEquipmentByEvents>(entity =>
            {
                entity.HasKey(item => new { OrganizationId = item.OrganizationId, EquipmentId = item.EquipmentId });
                entity.Property(item => item.EventCount);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.OrganizationName);
            });
            // Keyed by MessageType, giving one MessageCount per type.
            builder.Entity<StatsRankVmsMessageTypesByVolume>(entity =>
            {
                entity.HasKey(item => item.MessageType);
                entity.Property(item => item.MessageCount);
            });
            // The key has the same organization-plus-equipment shape as the events ranking above.
            builder.Entity<StatsRankEquipmentByCollections>(entity =>
            {
                entity.HasKey(item => new { OrganizationId = item.OrganizationId, EquipmentId = item.EquipmentId });
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.OrganizationName);
                entity.Property(item => item.TotalCollections);
            });
            // Keyed by CollectionDate, giving one CollectionTotal per date.
            builder.Entity<StatsCollectionsOverTime>(entity =>
            {
                entity.HasKey(item => item.CollectionDate);
                entity.Property(item => item.CollectionTotal);
            });
            // This result is keyed on its ProductsAdded count, with FailureReason as an ordinary
            // column.
            builder.Entity<AddProductsToCatalog>(entity =>
            {
                entity.HasKey(item => item.ProductsAdded);
                entity.Property(item => item.FailureReason);
            });
            // Both members form the key and nothing else is mapped, so every field of this result
            // is part of its identity.
            builder.Entity<DeleteCatalogResult>(entity =>
            {
                entity.HasKey(item => new { CatalogsDeleted = item.CatalogsDeleted, AddedProductCount = item.AddedProductCount });
            });
            // Summaries are unique per client and location name pair. All the sales and reload
            // figures are plain columns.
            builder.Entity<ReportLocationSalesSummary>(entity =>
            {
                entity.HasKey(item => new { ClientName = item.ClientName, LocationName = item.LocationName });
                entity.Property(item => item.BadgeSales);
                entity.Property(item => item.CashReloads);
                entity.Property(item => item.CashSales);
                entity.Property(item => item.CreditCardReloads);
                entity.Property(item => item.CreditCardSales);
                entity.Property(item => item.LoyaltySales);
                entity.Property(item => item.TotalReloads);
                entity.Property(item => item.TotalSales);
            });
            // An anonymous type with the single member Id gives a one-column key, the same as
            // keying on Id directly.
            builder.Entity<ReportLastSaleByEquipment>(entity =>
            {
                entity.HasKey(item => new { Id = item.Id });
                entity.Property(item => item.LastSale);
                entity.Property(item => item.LocationName);
                entity.Property(item => item.Name);
                entity.Property(item => item.OrganizationId);
                entity.Property(item => item.SerialNumber);
                entity.Property(item => item.TeamViewerId);
            });
            // TransactionID is the single key column. Naming it again later with Property does not
            // change the mapping.
            builder.Entity<UnprocessedIntelSalesByOrg>(entity =>
            {
                entity.HasKey(item => new { TransactionID = item.TransactionID });
                entity.Property(item => item.Cost);
                entity.Property(item => item.DateVended);
                entity.Property(item => item.Description);
                entity.Property(item => item.Discounted);
                entity.Property(item => item.ItemNumber);
                entity.Property(item => item.LocationName);
                entity.Property(item => item.Machine);
                entity.Property(item => item.SupplierNumber);
                entity.Property(item => item.TransactionID);
                entity.Property(item => item.VendedQuantity);
                entity.Property(item => item.WWID);
            });
            // Cancelled-cart summary rows need both TransactionDate and Id to be unique.
            builder.Entity<ReportCancelledCartsSummary>(entity =>
            {
                entity.HasKey(item => new { TransactionDate = item.TransactionDate, Id = item.Id });
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.EquipmentId);
                entity.Property(item => item.ClientName);
                entity.Property(item => item.LocationName);
                entity.Property(item => item.RecordType);
                entity.Property(item => item.Total);
            });
            // The details use the same date-plus-Id key as the summary. Detail rows that share
            // both values therefore collapse to one tracked instance, even if their ProductCode
            // differs.
            builder.Entity<ReportCancelledCartsDetails>(entity =>
            {
                entity.HasKey(item => new { TransactionDate = item.TransactionDate, Id = item.Id });
                entity.Property(item => item.ClientName);
                entity.Property(item => item.Deposit);
                entity.Property(item => item.Discount);
                entity.Property(item => item.EquipmentId);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.Fee);
                entity.Property(item => item.LocationName);
                entity.Property(item => item.PaymentType);
                entity.Property(item => item.Price);
                entity.Property(item => item.ProductCode);
                entity.Property(item => item.ProductName);
                entity.Property(item => item.PurchaseTotal);
                entity.Property(item => item.Quantity);
                entity.Property(item => item.RecordType);
                entity.Property(item => item.Subtotal);
                entity.Property(item => item.Tax);
                entity.Property(item => item.TaxRate);
                entity.Property(item => item.TransactionId);
            });
            // HasNoKey makes this a keyless type. It can only be read through queries; it is never
            // change-tracked and cannot be inserted, updated or deleted through SaveChanges.
            builder.Entity<ReportDrasaRexAnnualBilling>(entity =>
            {
                entity.HasNoKey();
                entity.Property(item => item.Canteen);
                entity.Property(item => item.CokeBottler);
                entity.Property(item => item.CustomerNum);
                entity.Property(item => item.EquipmentCount);
                entity.Property(item => item.EquipmentTypeName);
                entity.Property(item => item.MonthlyRate);
                entity.Property(item => item.OrgName);
                entity.Property(item => item.ProgramName);
                entity.Property(item => item.SpecialRate);
                entity.Property(item => item.VMS);
            });
            // This activity report is keyless too, so duplicate rows come back as separate objects
            // and are never merged.
            builder.Entity<EquipmentActivityStatusReport>(entity =>
            {
                entity.HasNoKey();
                entity.Property(item => item.ActivationDate);
                entity.Property(item => item.CustomerNumber);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.EquipmentType);
                entity.Property(item => item.Invoice);
                entity.Property(item => item.LastOnline);
                entity.Property(item => item.LastSale);
                entity.Property(item => item.LocationID);
                entity.Property(item => item.OperatorName);
                entity.Property(item => item.Program);
                entity.Property(item => item.SerialNumber);
                entity.Property(item => item.VMS);
            });
            // This keyless procedure result carries only a row count and an error text.
            builder.Entity<AggregateEquipmentSales>(entity =>
            {
                entity.HasNoKey();
                entity.Property(item => item.RecordsAdded);
                entity.Property(item => item.Error);
            });
            // Promotion issues are read as keyless rows. Several issues for the same equipment
            // stay separate.
            builder.Entity<GetPromotionIssues>(entity =>
            {
                entity.HasNoKey();
                entity.Property(item => item.EquipmentGroupId);
                entity.Property(item => item.EquipmentId);
                entity.Property(item => item.EquipmentName);
                entity.Property(item => item.Issue);
            });

            // UseIdentityColumn(1, 1) sets the seed and increment, so the first row inserted gets
            // Id 1 and the next gets Id 2. Key properties are required in any case, so IsRequired
            // restates that rule.
            builder.Entity<TemperatureMap>().Property(x => x.Id).UseIdentityColumn(1,1).IsRequired();
            // HasMany without WithOne leaves EF Core to pair ProductCategories with an inverse
            // navigation by convention. ProductCategory's TemperatureMap link below names the
            // other end.
            builder.Entity<TemperatureMap>().HasMany(x => x.ProductCategories);
            builder.Entity<Advertisement>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<AdvertisementPlacement>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<AdvertisementPlacementType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<AdvertisementTarget>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<AdvertisementType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<AdvertisementUpload>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Badge>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Each Badge must have a Client, so the foreign key cannot be null. Deleting a Client
            // deletes its Badges as well.
            builder.Entity<Badge>().HasOne(x => x.Client).WithMany(y => y.Badges).IsRequired().OnDelete(DeleteBehavior.Cascade);
            builder.Entity<BadgeConfig>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // This one-to-one link between BadgeConfig and Client cascades, so removing the
            // principal removes its config. EF Core infers which side holds the foreign key from
            // the entity types themselves.
            builder.Entity<BadgeConfig>().HasOne(x => x.Client).WithOne(y => y.BadgeConfig).OnDelete(DeleteBehavior.Cascade);
            builder.Entity<BillingTier>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<CantaloupeVdiXmlDocument>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Catalog>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Catalog.CatalogProducts is the same relationship that is configured from the
            // CatalogProduct side below, where its cascade is set.
            builder.Entity<Catalog>().HasMany(x => x.CatalogProducts);
            builder.Entity<CatalogProduct>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<CatalogProduct>().HasOne(x => x.Product);
            // Deleting a Catalog deletes its CatalogProduct rows. The Product link has no cascade
            // set here.
            builder.Entity<CatalogProduct>().HasOne(x => x.Catalog).WithMany(y => y.CatalogProducts).OnDelete(DeleteBehavior.Cascade);
            builder.Entity<CatalogProductsUpload>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<CatalogProductsUpload>().HasOne(x => x.Product);
            builder.Entity<Collection>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // WithMany() with no argument means Equipment has no navigation back to its
            // Collections. The relationship exists only from the Collection side.
            builder.Entity<Collection>().HasOne(p => p.Equipment).WithMany();
            // The collection group projection is keyless, so it is used for reading only.
            builder.Entity<Middleware.DataModel.DTO.v2.CollectionGroupDTO>().HasNoKey();
            builder.Entity<ConnectUI>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<NotificationHistoryEntry>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Client>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // These three Client calls name the same navigations used by the Location and Badge
            // configurations. They merge into those relationships and do not create new ones.
            builder.Entity<Client>().HasMany(x => x.Locations);
            builder.Entity<Client>().HasOne(x => x.BadgeConfig);
            builder.Entity<Client>().HasMany(x => x.Badges);
            builder.Entity<Country>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Badge's identity key was already set above, and setting it again with the same
            // values changes nothing.
            builder.Entity<Badge>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<DataFile>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Displayogram>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<DisplayogramSelection>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Endpoint>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EndpointBrand>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EndpointBrandAttribute>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EndpointAttribute>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Deleting an Endpoint deletes its Attributes.
            builder.Entity<EndpointAttribute>().HasOne(x => x.Endpoint).WithMany(y => y.Attributes).OnDelete(DeleteBehavior.Cascade);
            builder.Entity<EndpointType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Equipment>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Equipment points to one Catalog, and Catalog.Equipments lists every piece of
            // Equipment that uses it.
            builder.Entity<Equipment>().HasOne(p => p.Catalog).WithMany(p => p.Equipments);
            builder.Entity<Equipment>().HasOne(p => p.EquipmentProgram);
            builder.Entity<Equipment>().HasMany(e => e.Settings);

            builder.Entity<EquipmentClass>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentDataFile>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentGroup>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentGroupMember>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentProgram>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentSetting>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentSettingsGroup>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // These two collections are paired with their inverse navigations by convention.
            builder.Entity<EquipmentSettingsGroup>().HasMany(x => x.Equipment);
            builder.Entity<EquipmentSettingsGroup>().HasMany(x => x.Settings);
            builder.Entity<EquipmentSoftware>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // This self-referencing link forms a tree: each EquipmentType may have a
            // ParentEquipmentType and many ChildEquipmentTypes.
            builder.Entity<EquipmentType>().HasMany(x => x.ChildEquipmentTypes).WithOne(y => y.ParentEquipmentType);
            builder.Entity<EquipmentTypeAdPlacementType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentTypeChild>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentTypeEventSubject>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentTypeCommand>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentTypeDisplayogram>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentSalesStat>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EquipmentTypeSoftware>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Event>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EventDataFile>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EventSubject>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<EventType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // FileType sets no IsRequired, but its key is non-nullable anyway, so the result is
            // the same as for the entries above.
            builder.Entity<FileType>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<FormFieldType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<GimmeVdiXmlDocument>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Heartbeat>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Location>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Location>().HasOne(x => x.Country);
            // Every Location must belong to a Client. Deleting a Client removes its Locations,
            // along with its Badges and BadgeConfig as configured above.
            builder.Entity<Location>().HasOne(x => x.Client).WithMany(y => y.Locations).IsRequired().OnDelete(DeleteBehavior.Cascade);
            builder.Entity<Message>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<MessageDataFile>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<MessageSale>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<MessageSaleItem>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<NewsEvent>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<NewsItem>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Organization>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Organization's Equipment and Endpoints collections use convention to find their
            // foreign keys.
            builder.Entity<Organization>().HasMany(o => o.Equipment);
            builder.Entity<Organization>().HasMany(o => o.Endpoints);
            builder.Entity<OrganizationUser>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<PaymentType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Planogram>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Planogram>().HasMany(p => p.Slots);
            // Planogram and Equipment are linked one-to-one through Planogram.Equipment and
            // Equipment.Planogram. The Slots collection above is one-to-many.
            builder.Entity<Planogram>().HasOne(p => p.Equipment).WithOne(x => x.Planogram);
            builder.Entity<PlanogramSlot>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<PlanogramSlot>().HasOne(p => p.Product);
            builder.Entity<Product>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Product>().HasMany(x => x.ProductDataFiles);
            builder.Entity<Product>().HasOne(x => x.ProductCategory);
            builder.Entity<ProductCategory>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<ProductCategory>().HasOne(x => x.TemperatureMap);
            builder.Entity<ProductDataFile>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<ProductDataFile>().HasOne(x => x.DataFile);
            builder.Entity<Promotion>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<PromotionProduct>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<PromotionTarget>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<PromotionType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Reload, RemoteCommand, Report and ReportFileType use the identity key without
            // IsRequired, which behaves the same for key columns.
            builder.Entity<Reload>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<Reload>().HasOne(r => r.PaymentType);
            builder.Entity<RemoteCommand>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<Report>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<Report>().HasMany(x => x.UserReports);
            builder.Entity<ReportFileType>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<Sale>().Property(x => x.Id).UseIdentityColumn(1, 1);
            // SaleId is named explicitly as the foreign key for Sale.SaleItems. The SaleItem
            // configuration below describes the same relationship and adds the required and
            // cascade settings.
            builder.Entity<Sale>().HasMany(x => x.SaleItems).WithOne(x => x.Sale).HasForeignKey(x => x.SaleId);
            // Sale has an Equipment reference with no collection back on Equipment, the same
            // pattern used for Collection.
            builder.Entity<Sale>().HasOne(p => p.Equipment).WithMany();
            builder.Entity<Sale>().HasOne(p => p.PaymentType);
            builder.Entity<SaleItem>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            // Combined with the Sale side, this makes SaleId non-nullable and deletes a Sale's
            // items when the Sale is deleted.
            builder.Entity<SaleItem>().HasOne(p => p.Sale).WithMany(b => b.SaleItems).IsRequired().OnDelete(DeleteBehavior.Cascade);
            // This repeats the BillingTier identity setting from above with the same seed and
            // increment, so it has no further effect.
            builder.Entity<BillingTier>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<SaleStatusType>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Software>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<SoftwareEvent>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<SoftwareVersion>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<SystemEvent>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<Tutorial>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<TutorialEvent>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<TalveNoConfig>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<TalveNoDeviceId>().Property(x => x.Id).UseIdentityColumn(1, 1);
            // UserReport's Recipients collection and Report's UserReports collection are linked by
            // convention.
            builder.Entity<UserReport>().Property(x => x.Id).UseIdentityColumn(1, 1);
            builder.Entity<UserReport>().HasMany(x => x.Recipients);
            builder.Entity<UserReportRecipient>().Property(x => x.Id).UseIdentityColumn(1, 1);
            // The document types here each get their own identity Id starting at 1.
            builder.Entity<VendMAXVdiXmlDocument>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();

            builder.Entity<VendsysVdiXmlDocument>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
            builder.Entity<WeatherCondition>().Property(x => x.Id).UseIdentityColumn(1, 1).IsRequired();
        }

    }
}

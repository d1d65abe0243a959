using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Middleware.DataModel.DTO;
using Middleware.DataModel.DTO.v2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using static Middleware.DataModel.DTO.v2.Collection;

namespace Middleware.DataModel
{
    /// <summary>
    /// Database context descendant for use with entity framework
    /// </summary>
    public partial class EfDbContext : DbContext
    {

        /// <summary>
        /// Number of seconds that should be used for a query that is considered long running.
        /// </summary>
        private int longRunningQuerySeconds = 300;

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<TemperatureMap> TemperatureMaps { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<AdvertisementPlacement> AdvertisementPlacements { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<AdvertisementPlacementType> AdvertisementPlacementTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Advertisement> Advertisements { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<AdvertisementTarget> AdvertisementTargets { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<AdvertisementType> AdvertisementTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<AdvertisementUpload> AdvertisementUploads { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<BadgeConfig> BadgeConfigs { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Badge> Badges { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<CantaloupeEquipment> CantaloupeEquipments { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<CantaloupeVdiXmlDocument> CantaloupeVdiXmlDocuments { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<CatalogProduct> CatalogProducts { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<CatalogProductsUpload> CatalogProductsUploads { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Catalog> Catalogs { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Collection> Collections { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<ConnectUI> ConnectUIs { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<NotificationHistoryEntry> ContactHistoryEntries { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Country> Countries { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Client> Clients { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<DataFile> DataFiles { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Displayogram> Displayograms { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<DisplayogramSelection> DisplayogramSelections { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Endpoint> Endpoints { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EndpointBrand> EndpointBrands { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EndpointBrandAttribute> EndpointBrandAttributes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EndpointAttribute> EndpointAttributes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EndpointType> EndpointTypes { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentClass> EquipmentClasses { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentDataFile> EquipmentDataFiles { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentGroupMember> EquipmentGroupMembers { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentGroup> EquipmentGroups { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentProgram> EquipmentPrograms { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentSalesStat> EquipmentSalesStats { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentSetting> EquipmentSettings { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentSettingsGroup> EquipmentSettingsGroups { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentSoftware> EquipmentSoftwares { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentType> EquipmentTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentTypeAdPlacementType> EquipmentTypeAdPlacementTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentTypeChild> EquipmentTypeChildren { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentTypeEventSubject> EquipmentTypeEventSubjects { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentTypeCommand> EquipmentTypeCommands { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EquipmentTypeDisplayogram> EquipmentTypeDisplayograms { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Event> Events { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EventDataFile> EventDataFiles { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EventType> EventTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EventSale> EventSales { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EventSaleItem> EventSaleItems { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<EventSubject> EventSubjects { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<FileType> FileTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<FormFieldType> FormFieldTypes { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<GimmeVdiXmlDocument> GimmeVdiXmlDocuments { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Heartbeat> Heartbeats { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Location> Locations { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Equipment> Equipments { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Message> Messages { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<MessageDataFile> MessageDataFiles { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<MessageSale> MessageSales { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<MessageSaleItem> MessageSaleItems { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<NewsItem> News { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<NewsEvent> NewsEvents { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Organization> Organizations { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<OrganizationUser> OrganizationUsers { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<PaymentType> PaymentTypes { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Planogram> Planograms { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<PlanogramSlot> PlanogramSlots { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<ProductCategory> ProductCategories { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<ProductDataFile> ProductDataFiles { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Product> Products { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<ProductsUpload> ProductsUploads { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Promotion> Promotions { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<PromotionProduct> PromotionProducts { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<PromotionTarget> PromotionTargets { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<PromotionType> PromotionTypes { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Reload> Reloads { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<RemoteCommand> RemoteCommands { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<ReportFileType> ReportFileTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Report> Reports { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Sale> Sales { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<SaleItem> SaleItems { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<SaleStatusType> SaleStatusTypes { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<SystemEvent> SystemEvents { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<BillingTier> BillingTiers { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Software> Softwares { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<SoftwareEvent> SoftwareEvents { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<SoftwareVersion> SoftwareVersions { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<Tutorial> Tutorials { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<TutorialEvent> TutorialEvents { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<UserReport> UserReports { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<TalveNoConfig> TalveNoConfigs { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<TalveNoDeviceId> TalveNoDeviceIds { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<UserReportRecipient> UserReportRecipients { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<VendMAXVdiXmlDocument> VendMAXVdiXmlDocuments { get; set; }
        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<VendsysVdiXmlDocument> VendsysVdiXmlDocuments { get; set; }

        /// <summary>
        /// Map of this data model class to the Microsoft data model class
        /// </summary>
        public virtual DbSet<WeatherCondition> WeatherConditions { get; set; }

        /// <summary>
        /// Unlike the other sets this property is not virtual, so a derived context or a mocking
        /// library that overrides virtual members cannot replace it.
        /// </summary>
        public DbSet<CollectionGroupDTO> CollectionGroups { get; set; }

        /// <summary>
        /// Get dashboard equipment stats
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns></returns>
        public virtual async Task<DashboardEquipmentStats> GetDashboardEquipmentStatsAsync(int organizationId)
        {
            // The stored procedure result cannot be composed with further LINQ, so the rows are
            // materialised with ToListAsync first and FirstOrDefault then runs in memory. Calling
            // FirstOrDefaultAsync on the query itself would make EF try to wrap the EXEC in a
            // SELECT, which fails. The {0} placeholder becomes a DbParameter, not text spliced
            // into the SQL. The result is null when the procedure returns no row.
            return (await Set<DashboardEquipmentStats>()
                    .FromSqlRaw("EXEC GetDashboardEquipmentStats @OrganizationId = {0}", organizationId)
                    .ToListAsync())
                .FirstOrDefault();
        }
        /// <summary>
        /// Get equipment heartbeats
        /// </summary>
        /// <param name="organizationId"></param>
        /// <returns></returns>
        public virtual async Task<List<EquipmentHeartbeats>> GetEquipmentHeartbeatsAsync(int organizationId)
        {
            // The {0} placeholder is sent as a DbParameter. When the procedure returns no rows the
            // result is an empty list, not null. This call uses the context's current command
            // timeout, which may already have been raised by an earlier long-running query on the
            // same instance.
            return await Set<EquipmentHeartbeats>()
                    .FromSqlRaw("EXEC GetEquipmentHeartbeats @OrganizationId = {0}", organizationId)
                    .ToListAsync();
        }

        /// <summary>
        /// Get paginated list of sales from the stored procedure.
        /// This handles text search
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="equipmentIds"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeZoneName"></param>
        /// <param name="paymentTypeId"></param>
        /// <param name="transactionId"></param>
        /// <param name="badgeNum"></param>
        /// <param name="pageOffset"></param>
        /// <param name="fetchNext"></param>
        /// <param name="orderBy"></param>
        /// <param name="sortOrder"></param>
        /// <returns></returns>
        public virtual async Task<List<SaleList>> GetSaleListAsync(int organizationId, List<int> equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName, int? paymentTypeId, string transactionId, string badgeNum, int pageOffset, int fetchNext, string orderBy = "Sale.TransactionDate", string sortOrder = "DESC")
        {
            // A SqlParameter whose Value is null is treated as if the argument were not supplied
            // at all. That is why nullable filters are swapped for DBNull.Value, so the procedure
            // receives SQL NULL. timeZoneName, orderBy and sortOrder are passed as they are, so a
            // null there arrives as a missing argument rather than NULL. A null equipmentIds list
            // becomes NULL, but an empty list becomes a zero-length string, not NULL. For example,
            // equipmentIds [3, 17, 42] is sent as "3,17,42".
            SqlParameter[] param =
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdsCsv", equipmentIds == null ? (object)DBNull.Value : string.Join(",", equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName),
                new SqlParameter("@PaymentTypeId", paymentTypeId ?? (object)DBNull.Value),
                new SqlParameter("@TransactionId", transactionId ?? (object)DBNull.Value), // Text search.
                new SqlParameter("@BadgeNum", badgeNum ?? (object)DBNull.Value), // Text search.
                new SqlParameter("@PageOffset", pageOffset),
                new SqlParameter("@FetchNext", fetchNext),
                new SqlParameter("@OrderBy", orderBy),
                new SqlParameter("@SortOrder", sortOrder)
            };

            // SetCommandTimeout changes the timeout for every later command on this context
            // instance, not just this call. Other queries run on the same context afterwards also
            // get 300 seconds instead of the SqlClient default of 30.
            Database.SetCommandTimeout(longRunningQuerySeconds);
            // The EXEC passes arguments by position, so the order of the names in this string must
            // match the procedure's declared parameter order. The order of the SqlParameter array
            // does not matter, because the names in the text bind to it. The string has no
            // interpolation holes, so the $ does nothing. A value put into a hole would be spliced
            // into the SQL text instead of being sent as a parameter. AsNoTracking keeps the rows
            // out of the change tracker, since they are read-only results.
            return await Set<SaleList>()
                    .FromSqlRaw($"EXEC GetSaleList @OrganizationId, @EquipmentIdsCsv, @StartDate, @EndDate, @TimeZoneName, @PaymentTypeId, @TransactionId, @BadgeNum, @PageOffset, @FetchNext, @OrderBy, @SortOrder", param)
                    .AsNoTracking()
                    .ToListAsync();
        }

        /// <summary>
        /// Get sale list total counts
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="equipmentIds"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeZoneName"></param>
        /// <param name="paymentTypeId"></param>
        /// <param name="transactionId"></param>
        /// <param name="badgeNum"></param>
        /// <returns></returns>
        public virtual async Task<SaleListCounts> GetSaleListCountsAsync(int organizationId, List<int> equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName, int? paymentTypeId, string transactionId, string badgeNum)
        {
            // These are the same eight filter parameters as GetSaleListAsync, without paging or
            // sorting. Callers that show totals next to a page should pass identical filter values
            // so that both calls describe the same rows. Nullable filters become DBNull.Value for
            // the reason given in GetSaleListAsync.
            SqlParameter[] param =
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdsCsv", equipmentIds == null ? (object)DBNull.Value : string.Join(",", equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName),
                new SqlParameter("@PaymentTypeId", paymentTypeId ?? (object)DBNull.Value),
                new SqlParameter("@TransactionId", transactionId ?? (object)DBNull.Value), // Text search.
                new SqlParameter("@BadgeNum", badgeNum ?? (object)DBNull.Value) // Text search.
            };

            // The timeout stays at 300 seconds for any later command on this context instance.
            Database.SetCommandTimeout(longRunningQuerySeconds);
            // The rows are materialised before FirstOrDefault because the EXEC cannot be composed
            // with further LINQ. The result is null when the procedure returns no row.
            return (await Set<SaleListCounts>()
                .FromSqlRaw("EXEC GetSaleListCounts @OrganizationId, @EquipmentIdsCsv, @StartDate, @EndDate, @TimeZoneName, @PaymentTypeId, @TransactionId, @BadgeNum", param)
                .AsNoTracking()
                .ToListAsync())
                .FirstOrDefault();
        }

        /// <summary>
        /// Get sale list export
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="equipmentIds"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeZoneName"></param>
        /// <param name="paymentTypeId"></param>
        /// <param name="transactionId"></param>
        /// <param name="badgeNum"></param>
        /// <returns></returns>
        public virtual List<SaleListExport> GetSaleListExport(int organizationId, List<int> equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName, int? paymentTypeId, string transactionId, string badgeNum)
        {
            // The filters match GetSaleListAsync. Nullable values become DBNull.Value so the
            // procedure gets SQL NULL instead of a missing argument.
            SqlParameter[] param =
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdsCsv", equipmentIds == null ? (object)DBNull.Value : string.Join(",", equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName),
                new SqlParameter("@PaymentTypeId", paymentTypeId ?? (object)DBNull.Value),
                new SqlParameter("@TransactionId", transactionId ?? (object)DBNull.Value), // Text search.
                new SqlParameter("@BadgeNum", badgeNum ?? (object)DBNull.Value) // Text search.
            };

            // This raises the timeout for every later command on this context, not only the
            // export.
            Database.SetCommandTimeout(longRunningQuerySeconds);
            // There is no paging here, so every matching row is loaded into memory in one list.
            // The call is synchronous, so the calling thread is blocked for as long as the query
            // runs, up to the 300 second timeout.
            return Set<SaleListExport>()
                .FromSqlRaw(
                    "EXEC GetSaleListExport @OrganizationId, @EquipmentIdsCsv, @StartDate, @EndDate, @TimeZoneName, @PaymentTypeId, @TransactionId, @BadgeNum"
                    , param)
                .AsNoTracking()
                .ToList();
        }

        /// <summary>
        /// Runs GetSaleListItemsExport with the same eight filters, and the same NULL handling, as
        /// GetSaleListExport. It is synchronous and unpaged, so the whole result is held in memory.
        /// </summary>
        public virtual List<SaleListItemExport> GetSaleListItemsExport(int organizationId, List<int> equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName, int? paymentTypeId, string transactionId, string badgeNum)
        {
            // This is the same parameter set as GetSaleListExport. A null equipmentIds list
            // becomes NULL, while an empty list becomes a zero-length string.
            SqlParameter[] param =
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdsCsv", equipmentIds == null ? (object)DBNull.Value : string.Join(",", equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName),
                new SqlParameter("@PaymentTypeId", paymentTypeId ?? (object)DBNull.Value),
                new SqlParameter("@TransactionId", transactionId ?? (object)DBNull.Value), // Text search.
                new SqlParameter("@BadgeNum", badgeNum ?? (object)DBNull.Value) // Text search.
            };

            // The 300 second timeout also applies to later commands issued through this context.
            Database.SetCommandTimeout(longRunningQuerySeconds);
            // The argument order in the EXEC text must match the procedure's declared parameter
            // order. AsNoTracking keeps the exported rows out of the change tracker.
            return Set<SaleListItemExport>()
                .FromSqlRaw(
                    "EXEC GetSaleListItemsExport @OrganizationId, @EquipmentIdsCsv, @StartDate, @EndDate, @TimeZoneName, @PaymentTypeId, @TransactionId, @BadgeNum"
                    , param)
                .AsNoTracking()
                .ToList();
        }

        /// <summary>
        /// Get Monthly Equipment Billing report
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="equipmentTypes"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeZoneName"></param>
        /// <returns></returns>
        public virtual List<ReportMonthlyEquipmentBillingList> GetMonthlyEquipmentBillingReport(int organizationId, EquipmentTypes[] equipmentTypes, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            // Each enum value is cast to its underlying int before joining. For example, two types
            // whose values are 1 and 4 give "1,4". There is no null check here: a null
            // equipmentTypes array makes Array.ConvertAll throw ArgumentNullException. An empty
            // array is sent as a zero-length string, never as NULL.
            SqlParameter[] param =
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentTypeIdsCsv", string.Join(',', Array.ConvertAll(equipmentTypes, value => (int)value))),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };
            // This also raises the timeout for later commands on the same context instance.
            Database.SetCommandTimeout(longRunningQuerySeconds);
            // The $ prefix has no effect because the string has no holes. Values must stay in the
            // SqlParameter array, since anything interpolated here would become literal SQL text.
            // The argument order must match the procedure's parameter order.
            return Set<ReportMonthlyEquipmentBillingList>()
                .FromSqlRaw(
                    $"EXEC GetMonthlyEquipmentBillingReport @OrganizationId, @EquipmentTypeIdsCsv, @StartDate, @EndDate, @TimeZoneName"
                    , param)
                .AsNoTracking()
                .ToList();
        }

        /// <summary>
        /// Get US Connect Monthly Sales report
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="timeZoneName"></param>
        /// <returns></returns>
        public virtual List<ReportTalveNoMonthlySales> GetTalveNoMonthlySalesReport(int organizationId, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            // No value here is coalesced to DBNull, so a null timeZoneName is sent as an omitted
            // argument rather than SQL NULL.
            SqlParameter[] param =
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };
            // The timeout change also applies to later commands on this context instance.
            Database.SetCommandTimeout(longRunningQuerySeconds);
            // This procedure takes four positional arguments, so their order in the text must
            // match its declared parameter order. AsNoTracking keeps the report rows out of the
            // change tracker.
            return Set<ReportTalveNoMonthlySales>()
                .FromSqlRaw("EXEC GetTalveNoMonthlySalesReport @OrganizationId, @StartDate, @EndDate, @TimeZoneName", param)
                .AsNoTracking()
                .ToList();
        }
    }
}

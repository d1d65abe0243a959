using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Middleware.DataModel;
using Middleware.DataModel.DTO;

namespace Middleware.DataModel
{
    public partial class EfDbContext
    {
        /// <summary>
        /// Gets a list of collection periods ordered by newest to oldest period.  The list of periods can be 
        /// narrowed to a certain number of months lookback from the current date time, and limited to a single
        /// equipment.
        /// </summary>
        /// <param name="organizationId">Organization id to fetch data for.</param>
        /// <param name="equipmentId">Equipment id to fetch collection data for. Optional. If not provided,
        /// the collection periods will be returned for all equipment in the organization.</param>
        /// <param name="monthsToGoBack">Months to go back in time when fetching the collection periods.
        /// Optional. If not provided, the collection periods will be return for all time.</param>
        /// <param name="timeZoneName">Time zone name to convert the collected datatime to. If this is not provided
        /// then the time is assumed to already be in the user's time zone.</param>
        public virtual async Task<List<CollectionPeriodsByEquipment>> GetCollectionPeriodsByEquipmentAsync(
            int organizationId, int equipmentId, int monthsToGoBack, string timeZoneName)
        {
            // EXEC passes these by position, so their order must match the procedure's parameter
            // order. Each name must also match its placeholder in the EXEC text below. equipmentId
            // and monthsToGoBack are plain ints, so they are always sent as values and never as
            // SQL NULL.
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentId", equipmentId),
                new SqlParameter("@MonthsToGoBack", monthsToGoBack),
                new SqlParameter("@TimeZoneName", timeZoneName),
            };

            // A stored procedure call cannot be composed into a larger query. No Where, OrderBy or
            // other LINQ operator may be added before ToListAsync, because EF Core would wrap the
            // EXEC in a subquery, which SQL Server rejects. The rows are not tracked, so changing
            // them and calling SaveChanges writes nothing.
            return await this.Set<CollectionPeriodsByEquipment>()
                .FromSqlRaw("EXEC GetCollectionPeriodsByEquipment @OrganizationId, @EquipmentId, @MonthsToGoBack, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Gets equipment restock information, broken into periods, for a given date range.  Only "Closed"
        /// periods will fetched for any ongoing periods.  NOTE: all dates in request and result are expected and given 
        /// in terms of the organizations timezone and this should be taken into consideration on the front-end.
        /// </summary>
        /// <param name="organizationId">Organization id to fetch data for</param>
        /// <param name="equipmentIds">Equipment ids to fetch restock periods for.</param>
        /// <param name="startDate">Start date to use as a filter, in terms of org specific timezone</param>
        /// <param name="endDate">End date to use as a filter, in terms of org specific timezone</param>
        /// <param name="timeZoneName">Time zone name to convert the collected datatime to. If this is not provided
        /// then the time is assumed to already be in the user's time zone.</param>
        public virtual async Task<List<ReportRestock>> GetRestockByDateRangeReportAsync(
            int organizationId, int[] equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            // The ids are sent as one comma-separated string; for example, {3, 17, 42} gives
            // "3,17,42". An empty array gives an empty string. A null array makes String.Join
            // throw ArgumentNullException before any query runs. Both dates keep their time of
            // day, unlike the stats methods below that truncate to .Date.
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdCsv", String.Join(',', equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            // SetCommandTimeout applies to every later command on this context instance, not only
            // to this query, and it stays until changed. Methods here that don't set it run with
            // whatever timeout was last set on the same context. It must come before ToListAsync,
            // which is where the command executes.
            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);
            return await this.Set<ReportRestock>()
                .FromSqlRaw("EXEC GetRestockByDateRangeReport @OrganizationId, @EquipmentIdCsv, @StartDate, @EndDate, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Gets equipment restock information, broken into periods, based on when a collection as last started or
        /// finished for equipment.
        /// </summary>
        /// <param name="organizationId">Organization id to fetch data for</param>
        /// <param name="equipmentIds">Equipment ids to fetch restock periods for.</param>
        public virtual async Task<List<ReportRestock>> GetRestockByLastCollectionReportAsync(
            int organizationId, int[] equipmentIds)
        {
            // This uses the same comma-separated id string as the date range report. There is no
            // date range; the periods come from each equipment's last collection.
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdCsv", String.Join(',', equipmentIds))
            };

            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);
            return await this.Set<ReportRestock>()
                .FromSqlRaw("EXEC GetRestockByLastCollectionReport @OrganizationId, @EquipmentIdCsv", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Gets a list of product images for an equipment in a given organization.
        /// </summary>
        /// <param name="organizationId">Organization id to fetch data for.</param>
        /// <param name="equipmentId">Equipment id to fetch product image data for.</param>
        /// <param name="productCode">Order product code for which images are to be fetched.</param>
        /// <param name="imageType">Type of image to fetch (Thumbnail or Full).</param>
        public virtual async Task<List<EquipmentProductImage>> GetEquipmentProductImageAsync(int organizationId, int equipmentId, string productCode, string imageType)
        {
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentId", equipmentId),
                new SqlParameter("@ProductCode", productCode),
                new SqlParameter("@ImageType", imageType),
            };

            return await this.Set<EquipmentProductImage>()
                .FromSqlRaw("EXEC GetEquipmentProductImage @OrganizationId, @EquipmentId, @ProductCode, @ImageType", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Ranks organizations by sales between two bounds. The bounds keep their time of day, and
        /// no time zone name is passed, unlike the stats methods below.
        /// </summary>
        public virtual async Task<List<RankOrgsBySalesForPeriod>> GetOrgRanksBySalesForPeriodAsync(DateTime dateRangeBegin, DateTime dateRangeEnd)
        {
            var parameters = new[]
            {
                new SqlParameter("@DateRangeBegin", dateRangeBegin),
                new SqlParameter("@DateRangeEnd", dateRangeEnd)
            };

            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);

            return await this.Set<RankOrgsBySalesForPeriod>()
                .FromSqlRaw("EXEC GetOrgRanksBySalesForPeriod @DateRangeBegin, @DateRangeEnd", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// Ranks equipment by sales between two bounds. A null organizationId is allowed and is
        /// sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<RankEquipmentBySalesForPeriod>> GetEquipmentRanksBySalesForPeriodAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd)
        {
            // The (object?) cast lets ?? fall back to DBNull.Value, because int? and DBNull have
            // no common type. SqlClient needs DBNull.Value, not null, to send SQL NULL.
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin),
                new SqlParameter("@DateRangeEnd", dateRangeEnd)
            };

            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);

            return await this.Set<RankEquipmentBySalesForPeriod>()
                .FromSqlRaw("EXEC GetEquipmentRanksBySalesForPeriod @OrganizationId, @DateRangeBegin, @DateRangeEnd", parameters)
                .AsNoTracking()
                .ToListAsync();
        }


        /// <summary>
        /// The bounds keep their time of day here, while the stats methods below drop it with
        /// .Date. breakdownByHour is sent as a bit. No timeout is set, so the last one set on this
        /// context applies.
        /// </summary>
        public virtual async Task<List<StatsVmsMessagesOverTime>> GetVmsMessagesOverTimeStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, bool breakdownByHour, string timeZoneName)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin),
                new SqlParameter("@DateRangeEnd", dateRangeEnd),
                new SqlParameter("@BreakdownByHour", breakdownByHour),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsVmsMessagesOverTime>()
                .FromSqlRaw("EXEC GetVmsMessagesOverTimeStats @OrganizationId, @DateRangeBegin, @DateRangeEnd, @BreakdownByHour, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        public virtual async Task<List<StatsRankEquipmentBySales>> GetEquipmentRankedBySalesStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, string timeZoneName)
        {
            // .Date drops the time of day from both bounds but keeps their Kind. For example, a
            // begin of 14:30 and an end of 18:00 on the same day are both sent as midnight of that
            // day, so the two bounds become equal.
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsRankEquipmentBySales>()
                .FromSqlRaw("EXEC GetEquipmentRankedBySalesStats @OrganizationId, @DateRangeBegin, @DateRangeEnd, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        public virtual async Task<List<StatsSalesOverTime>> GetSalesOverTimeStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, bool breakdownByHour, string timeZoneName, int? equipmentId = null)
        {
            // The organization parameter name is written the same way in the SqlParameter and in
            // the EXEC text, and the two must agree. EXEC passes by position, so this name need
            // not match the procedure's own name, but the order must. equipmentId defaults to
            // null, which is sent as SQL NULL.
            var parameters = new[]
            {
                new SqlParameter("@OrganziationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@EquipmentId", (object?) equipmentId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@BreakdownByHour", breakdownByHour),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            // Of the stats methods, only this one raises the timeout. The others run with whatever
            // timeout this context last had.
            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);

            return await this.Set<StatsSalesOverTime>()
                .FromSqlRaw("EXEC GetSalesOverTimeStats @OrganziationId, @EquipmentId, @DateRangeBegin, @DateRangeEnd, @BreakdownByHour, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// This method has the same parameters as GetSalesOverTimeStatsAsync, minus the hour
        /// breakdown. It leaves the command timeout unchanged.
        /// </summary>
        public virtual async Task<List<StatsTopSellersByVolume>> GetTopSellersByVolumeStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, string timeZoneName, int? equipmentId = null)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@EquipmentId", (object?) equipmentId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsTopSellersByVolume>()
                .FromSqlRaw("EXEC GetTopSellersByVolumeStats @OrganizationId, @EquipmentId, @DateRangeBegin, @DateRangeEnd, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        public virtual async Task<List<StatsRankEventTypesByVolume>> GetEventTypesByVolumeRankStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, string timeZoneName, int? equipmentId = null)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@EquipmentId", (object?) equipmentId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsRankEventTypesByVolume>()
                .FromSqlRaw("EXEC GetEventTypesByVolumeRankStats @OrganizationId, @EquipmentId, @DateRangeBegin, @DateRangeEnd, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        /// <summary>
        /// This method and the two below take no equipment filter; only the organization can narrow
        /// them. A null organizationId is sent as SQL NULL.
        /// </summary>
        public virtual async Task<List<StatsRankEquipmentByEvents>> GetEquipmentRankByEventsStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, string timeZoneName)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsRankEquipmentByEvents>()
                .FromSqlRaw("EXEC GetEquipmentRankByEventsStats @OrganizationId, @DateRangeBegin, @DateRangeEnd, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        public virtual async Task<List<StatsRankVmsMessageTypesByVolume>> GetVmsMessageTypesRankByVolumeStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, string timeZoneName)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsRankVmsMessageTypesByVolume>()
                .FromSqlRaw("EXEC GetVmsMessageTypesRankByVolumeStats @OrganizationId, @DateRangeBegin, @DateRangeEnd, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }

        public virtual async Task<List<StatsRankEquipmentByCollections>> GetEquipmentRankByCollectionsStatsAsync(int? organizationId, DateTime dateRangeBegin, DateTime dateRangeEnd, string timeZoneName)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", (object?) organizationId ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            return await this.Set<StatsRankEquipmentByCollections>()
                .FromSqlRaw("EXEC GetEquipmentRankByCollectionsStats @OrganizationId, @DateRangeBegin, @DateRangeEnd, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToListAsync();
        }
    }
}

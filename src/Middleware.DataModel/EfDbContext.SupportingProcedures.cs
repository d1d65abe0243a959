/*
 * Runs SQL Server stored procedures on this context's own connection and turns their results into
 * DTOs or report entity types. Some methods build a raw DbCommand on the EF Core connection,
 * opening it only if it is not already open. They then read output parameters or walk a data
 * reader by column name. Others use FromSqlRaw on an entity set with AsNoTracking, so EF maps the
 * result columns to properties by name. Several report methods first set the context-wide command
 * timeout to longRunningQuerySeconds, and that setting stays in effect for any later command on
 * the same context.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Middleware.DataModel.DTO;
using Middleware.DataModel.DTO.v2;
using Middleware.DataModel.DTO.v3;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;

namespace Middleware.DataModel
{
    public partial class EfDbContext : DbContext
    {
        /**************************
          * Map Stored Procedure Results
          *************************/

        #region Support Load/Upload Procedures

        public virtual void GetBadgeUploadErrorStatsAsync(Guid dataSetId, int badgeNumField, out Int32 missingBadgeNumCount, out Int32 duplicatedBadgeNumCount)
        {
            // Out parameters must be definitely assigned before the method returns, so both start
            // at zero even though they are overwritten after the procedure runs.
            missingBadgeNumCount = 0;
            duplicatedBadgeNumCount = 0;

            // Uses the connection EF Core already holds, so the command shares the context's
            // session. The connection is opened only when closed and is left open afterwards for
            // later calls on this context.
            DbConnection conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();

            // Output parameters carry an explicit SqlDbType because they have no input value to
            // infer a type from. Their Value is filled in only after the command executes.
            SqlParameter missingBadgeNumCountReturnValue = new SqlParameter { ParameterName = "@MissingBadgeNumCount", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };
            SqlParameter duplicatedBadgeNumCountReturnValue = new SqlParameter { ParameterName = "@DuplicatedBadgeNumCount", Direction = ParameterDirection.Output, SqlDbType = SqlDbType.Int };

            using (DbCommand cmd = conn.CreateCommand())
            {
                var parameters = new[] { new SqlParameter("@DataSetId", dataSetId),
                           new SqlParameter("@BadgeNumField", badgeNumField),
                           missingBadgeNumCountReturnValue,
                           duplicatedBadgeNumCountReturnValue
           };

                // Each placeholder must match a SqlParameter name in the array. The OUTPUT keyword
                // is what lets the procedure write the two counts back into the parameters.
                cmd.CommandText = "EXEC GetBadgeUploadErrorStats @DataSetId, @BadgeNumField, @MissingBadgeNumCount OUTPUT, @DuplicatedBadgeNumCount OUTPUT";
                cmd.Parameters.AddRange(parameters);
                // Runs synchronously: an async method cannot declare out parameters, and this
                // method returns its counts through them.
                cmd.ExecuteNonQuery();

                // Values are read back by parameter name after execution. If the procedure leaves
                // an output as NULL, the value is DBNull and Convert.ToInt32 throws
                // InvalidCastException.
                missingBadgeNumCount = Convert.ToInt32(cmd.Parameters["@MissingBadgeNumCount"].Value);
                duplicatedBadgeNumCount = Convert.ToInt32(cmd.Parameters["@DuplicatedBadgeNumCount"].Value);
            }
        }

        #endregion Support Load/Upload Procedures

        #region Supporting Stored Procedures

        /// <summary>
        /// Reads rows from GetAdvertisementsByEquipment with a data reader and builds one
        /// AdvertisementDTO per row, matching columns by name.
        /// </summary>
        public virtual async Task<List<AdvertisementDTO>> GetAdvertisementsByEquipmentAsync(int organizationId, int equipmentId)
        {
            var advertisements = new List<AdvertisementDTO>();

            DbConnection conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();

            using (DbCommand cmd = conn.CreateCommand())
            {
                var parameters = new[] {
                        new SqlParameter("@OrganizationId", organizationId),
                        new SqlParameter("@EquipmentId", equipmentId) };

                cmd.CommandText = "EXEC GetAdvertisementsByEquipment @OrganizationId, @EquipmentId";
                cmd.Parameters.AddRange(parameters);

                using DbDataReader r = await cmd.ExecuteReaderAsync();

                // With no rows, the loop is skipped and an empty list is returned.
                if (r.HasRows)
                {
                    while (await r.ReadAsync())
                    {
                        // Only EndDate, StartDate, ProductId and SizeInBytes are checked for
                        // DBNull. A NULL in any other converted column makes its Convert call
                        // throw. TargetSources is split on '|', so "A|B" becomes ["A", "B"], and
                        // an empty value becomes a list holding one empty string. Product is left
                        // null; only ProductId is filled.
                        advertisements.Add(new AdvertisementDTO
                        {
                            Created = Convert.ToDateTime(r["Created"]),
                            DataFileId = Convert.ToInt32(r["DataFileId"].ToString()),
                            DataFileGuid = Guid.Parse(r["DataFileGuid"].ToString()),
                            Description = r["Description"].ToString(),
                            EndDate = r["EndDate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(r["EndDate"]),
                            Fullscreen = Convert.ToBoolean(r["Fullscreen"]),
                            HomeScreen = Convert.ToBoolean(r["HomeScreen"]),
                            Id = Convert.ToInt32(r["Id"]),
                            LastUpdated = Convert.ToDateTime(r["LastUpdated"]),
                            MD5Hash = r["MD5Hash"].ToString(),
                            MimeType = r["MimeType"].ToString(),
                            OrganizationId = Convert.ToInt32(r["OrganizationId"]),
                            PlacementType = (AdvertisementPlacementTypes)Convert.ToInt32(r["AdvertisementPlacementTypeId"]),
                            PlacementTypeName = r["PlacementTypeName"].ToString(),
                            Product = null,
                            ProductId = r["ProductId"] == DBNull.Value ? (int?)null : Convert.ToInt32(r["ProductId"]),
                            ScreenSaver = Convert.ToBoolean(r["Screensaver"]),
                            SizeInBytes = r["SizeInBytes"] == DBNull.Value ? (int?)null : Convert.ToInt32(r["SizeInBytes"]),
                            ShowTitle = Convert.ToBoolean(r["ShowTitle"]),
                            StartDate = r["StartDate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(r["StartDate"]),
                            TargetSources = r["TargetSources"].ToString().Split('|').ToList(),
                            Title = r["Title"].ToString(),
                        });
                    }
                }
                // Closes the reader before the enclosing using block ends, where the using
                // declaration also disposes it.
                r.Close();
            }

            return advertisements;
        }


        /// <summary>
        /// EF maps each result row onto ReportLocationSalesSummary. AsNoTracking keeps the rows out
        /// of the change tracker.
        /// </summary>
        public async virtual Task<List<ReportLocationSalesSummary>> GetLocationSalesSummaryReportAsync(int organizationId, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName) };

            // SetCommandTimeout changes the timeout for every later command on this context, not
            // only this query, until it is set again.
            Database.SetCommandTimeout(longRunningQuerySeconds);

            return await this.Set<ReportLocationSalesSummary>().FromSqlRaw("EXEC GetLocationSalesSummaryReport @OrganizationId, @StartDate, @EndDate, @TimeZoneName", parameters).AsNoTracking().ToListAsync();
        }

        public virtual List<ReportLastSaleByEquipment> GetLastSaleByEquipmentReport(List<int> equipmentIds)
        {
            // Sends the ids as one comma-separated string, so [3, 7, 12] becomes "3,7,12". An
            // empty list sends an empty string, and a null list makes String.Join throw
            // ArgumentNullException.
            var parameters = new[] { new SqlParameter("@EquipmentIds", String.Join<int>(',', equipmentIds)) };

            return this.Set<ReportLastSaleByEquipment>().FromSqlRaw("EXEC GetLastSaleByEquipmentReport @EquipmentIds", parameters).AsNoTracking().ToList();
        }

        /// <summary>
        /// Executes the procedure for one data set and awaits completion; it returns no result.
        /// </summary>
        public async virtual Task ProcessAdvertisementsUpload(Guid dataSetId)
        {
            DbConnection conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();

            using (DbCommand cmd = conn.CreateCommand())
            {
                var parameters = new[] { new SqlParameter("@DataSetId", dataSetId) };

                cmd.CommandText = "EXEC ProcessAdvertisementsUpload @DataSetId";
                cmd.Parameters.AddRange(parameters);
                await cmd.ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// Reads one row per promotion and product pair, then merges rows that share a promotion Id
        /// into one PromotionDTO.
        /// </summary>
        public async virtual Task<List<PromotionDTO>> GetPromotionsByEquipmentAsync(int organizationId, int equipmentId)
        {
            var promotions = new List<PromotionDTO>();

            DbConnection conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();

            using (DbCommand cmd = conn.CreateCommand())
            {
                var parameters = new[] {
                        new SqlParameter("@OrganizationId", organizationId),
                        new SqlParameter("@EquipmentId", equipmentId) };

                cmd.CommandText = "EXEC GetPromotionsByEquipment @OrganizationId, @EquipmentId";
                cmd.Parameters.AddRange(parameters);

                using DbDataReader r = await cmd.ExecuteReaderAsync();

                if (r.HasRows)
                {
                    while (await r.ReadAsync())
                    {

                        // Each row yields a promotion with a single-product list. Start and end
                        // times go through TimeSpan.Parse and are formatted as hours and minutes,
                        // so "14:30:00" becomes "14:30". Unlike the date columns, StartTime and
                        // EndTime have no DBNull check.
                        promotions.Add(new PromotionDTO
                        {
                            Adjustment = r["Adjustment"] == DBNull.Value ? (Decimal?)null : Convert.ToDecimal(r["Adjustment"].ToString()),
                            Days = r["Days"].ToString(),
                            EndDate = r["EndDate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(r["EndDate"].ToString()),
                            EndTime = TimeSpan.Parse(r["EndTime"].ToString()).ToString(@"hh\:mm"),
                            Id = Convert.ToInt32(r["Id"].ToString()),
                            LastUpdated = Convert.ToDateTime(r["LastUpdated"]),
                            Products = new List<PromotionProductDTO> { new PromotionProductDTO { Adjust = Convert.ToBoolean(r["Adjust"].ToString()), ProductCode = r["ProductCode"].ToString(), ProductId = Convert.ToInt32(r["ProductId"].ToString()) } },
                            PromotionTypeId = (PromotionTypes)Convert.ToInt32(r["PromotionTypeId"].ToString()),
                            StartDate = r["StartDate"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(r["StartDate"].ToString()),
                            StartTime = TimeSpan.Parse(r["StartTime"].ToString()).ToString(@"hh\:mm"),
                            Title = r["Title"].ToString(),
                        });
                    }

                    // GroupBy keeps groups in the order each Id first appears. For example, two
                    // rows with Id 5 and ProductIds 10 and 11 form one group.
                    var groupList = promotions.GroupBy(p => p.Id).ToList();

                    // Scalar fields come from the first row of each group, so they are expected to
                    // be equal across that promotion's rows. Products from all rows are
                    // concatenated into new PromotionProductDTO instances, giving Id 5 a list with
                    // products 10 and 11.
                    promotions = groupList.Select(pg => new PromotionDTO
                    {
                        Adjustment = pg.Select(grp => grp.Adjustment).First(),
                        Days = pg.Select(grp => grp.Days).First(),
                        EndDate = pg.Select(grp => grp.EndDate).First(),
                        EndTime = pg.Select(grp => grp.EndTime).First(),
                        Id = pg.Select(grp => grp.Id).First(),
                        LastUpdated = pg.Select(grp => grp.LastUpdated).First(),
                        Products = pg.SelectMany(grp => grp.Products).Select(product =>
                             new PromotionProductDTO
                             {
                                 Adjust = product.Adjust,
                                 ProductCode = product.ProductCode,
                                 ProductId = product.ProductId
                             }).ToList(),
                        PromotionTypeId = pg.Select(grp => grp.PromotionTypeId).First(),
                        StartDate = pg.Select(grp => grp.StartDate).First(),
                        StartTime = pg.Select(grp => grp.StartTime).First(),
                        Title = pg.Select(grp => grp.Title).First(),
                    }).ToList();

                }
                // Closes the reader; an empty result skips the grouping and returns an empty list.
                r.Close();
            }

            return promotions;
        }

        /// <summary>
        /// Does not set a timeout, so it uses whatever timeout the context currently has, including
        /// longRunningQuerySeconds if an earlier report call set it.
        /// </summary>
        public virtual List<UnprocessedIntelSalesByOrg> GetUnprocessedIntelSalesByOrg(int organizationId, int lastSaleIdProcessed)
        {
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@LastSaleIdProcessed", lastSaleIdProcessed)
            };

            return this.Set<UnprocessedIntelSalesByOrg>().FromSqlRaw("EXEC GetUnprocessedIntelSalesByOrg @OrganizationId, @LastSaleIdProcessed", parameters).AsNoTracking().ToList();
        }

        public async virtual Task<List<ReportCancelledCartsSummary>> GetCancelledCartsSummaryReportAsync(int organizationId, Int32[] equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            // Equipment ids are sent as a comma-separated string in @EquipmentIdCsv, using the
            // same joining as GetLastSaleByEquipmentReport.
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdCsv", String.Join<int>(',', equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName) };

            Database.SetCommandTimeout(longRunningQuerySeconds);

            return await this.Set<ReportCancelledCartsSummary>().FromSqlRaw("EXEC GetCancelledCartsSummaryReport @OrganizationId, @EquipmentIdCsv, @StartDate, @EndDate, @TimeZoneName", parameters).AsNoTracking().ToListAsync();
        }

        /// <summary>
        /// Same parameters and timeout as the summary report, but runs synchronously and maps rows
        /// to ReportCancelledCartsDetails.
        /// </summary>
        public virtual List<ReportCancelledCartsDetails> GetCancelledCartsDetailsReport(int organizationId, Int32[] equipmentIds, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentIdCsv", String.Join<int>(',', equipmentIds)),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName) };

            Database.SetCommandTimeout(longRunningQuerySeconds);

            return this.Set<ReportCancelledCartsDetails>().FromSqlRaw("EXEC GetCancelledCartsDetailsReport @OrganizationId, @EquipmentIdCsv, @StartDate, @EndDate, @TimeZoneName", parameters).AsNoTracking().ToList();
        }

        /// <summary>
        /// Executes SyncCatalogToPlanograms for one catalog and awaits completion without reading
        /// any result.
        /// </summary>
        public async virtual Task SyncCatalogToPlanograms(int catalogId)
        {
            DbConnection conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();

            using (DbCommand cmd = conn.CreateCommand())
            {
                var parameters = new[] { new SqlParameter("@CatalogId", catalogId) };

                cmd.CommandText = "EXEC SyncCatalogToPlanograms @CatalogId";
                cmd.Parameters.AddRange(parameters);
                await cmd.ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// Takes no parameters; it raises the context timeout before running the report.
        /// </summary>
        public virtual List<EquipmentActivityStatusReport> GetEquipmentActivityStatusReport()
        {
            Database.SetCommandTimeout(longRunningQuerySeconds);

            return this.Set<EquipmentActivityStatusReport>().FromSqlRaw("EXEC GetEquipmentActivityStatusReport").AsNoTracking().ToList();
        }

        /// <summary>
        /// Calls AggregateEquipmentSales for one date and UTC hour and maps the result onto
        /// AggregateEquipmentSales.
        /// </summary>
        public virtual async Task<AggregateEquipmentSales> AggregateEquipmentSalesAsync(DateTime dateToMigrate, int utc24HourToMigrate)
        {
            DbConnection conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open)
                conn.Open();

            using (DbCommand cmd = conn.CreateCommand())
            {
                var parameters = new[] {
                        new SqlParameter("@DateToMigrate", dateToMigrate),
                        new SqlParameter("@UTC24HourToMigrate", utc24HourToMigrate) };

                // The timeout is set on the context, so it also covers the FromSqlRaw query on the
                // next line.
                Database.SetCommandTimeout(longRunningQuerySeconds);
                var result = await this.Set<AggregateEquipmentSales>().FromSqlRaw("EXEC AggregateEquipmentSales @DateToMigrate, @UTC24HourToMigrate", parameters).AsNoTracking().ToListAsync();

                // Only the first result row is returned, or null when the procedure returns no
                // rows.
                return result?.FirstOrDefault();
            }
        }
        #endregion Supporting Stored Procedures
    }
}

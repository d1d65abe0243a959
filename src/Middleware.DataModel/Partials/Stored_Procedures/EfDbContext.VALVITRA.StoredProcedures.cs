/*
 * Runs four reporting stored procedures on SQL Server and maps their rows to keyless result types.
 * Each method follows the same path: build SQL parameters, raise the command timeout to
 * longRunningQuerySeconds, execute the procedure with FromSqlRaw, and read the rows synchronously
 * into a list. Every query uses AsNoTracking, so the returned rows are read-only snapshots that
 * SaveChanges will not write back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Middleware.DataModel;
using Middleware.DataModel.DTO;

namespace Middleware.DataModel
{
    public partial class EfDbContext
    {

        public virtual List<ReportProgramEquipmentBilling> GetProgramEquipmentBillingReport(
            int organizationId, EquipmentPrograms equipmentProgram, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            // The EXEC text passes these parameters by position, so the order of the placeholders
            // in the EXEC string must match the procedure's own parameter order, not the order of
            // this array.
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@EquipmentProgramId", equipmentProgram),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            // SetCommandTimeout changes the timeout for this context instance, so later commands
            // on the same context also keep the longer limit.
            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);
            // ToList executes the query and blocks the calling thread until all rows are read.
            return this.Set<ReportProgramEquipmentBilling>()
                .FromSqlRaw("EXEC GetProgramEquipmentBillingReport @OrganizationId, @EquipmentProgramId, @StartDate, @EndDate, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToList();
        }

        public virtual List<ReportContactChannels> GetContactChannelsReport(
            int organizationId, DateTime startDate, DateTime endDate, string timeZoneName)
        {
            var parameters = new[] {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);
            return this.Set<ReportContactChannels>()
                .FromSqlRaw("EXEC GetContactChannelsReport @OrganizationId, @StartDate, @EndDate, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToList();
        }

        /// <summary>
        /// Takes no organization id, so the report covers whatever the procedure selects across
        /// organizations for the date range.
        /// </summary>
        public virtual List<ReportDrasaRexAnnualBilling> GetDrasaRexAnnualBillingReport(DateTime startDate, DateTime endDate, string timeZoneName)
        {
            var parameters = new[]
            {
                new SqlParameter("@StartDate", startDate),
                new SqlParameter("@EndDate", endDate),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);
            return this.Set<ReportDrasaRexAnnualBilling>()
                .FromSqlRaw("EXEC GetDrasaRexAnnualBillingReport @StartDate, @EndDate, @TimeZoneName", parameters)
                .AsNoTracking()
                .ToList();
        }

        /// <summary>
        /// Filters only by organization; no date range or time zone is sent.
        /// </summary>
        public virtual List<UnprocessedVALVITRASalesByOrg> GetUnprocessedVALVITRASalesByOrg(int organizationId)
        {
            var parameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId)
            };

            this.Database.SetCommandTimeout(this.longRunningQuerySeconds);
            return this.Set<UnprocessedVALVITRASalesByOrg>()
                .FromSqlRaw("EXEC GetUnprocessedVALVITRASalesByOrg @OrganizationId", parameters)
                .AsNoTracking()
                .ToList();
        }
    }
}

/*
 * Wraps SQL Server stored procedures as methods on the EF Core context, plus one bulk-insert
 * helper. Two patterns are used. Methods that return entity-shaped rows run the procedure through
 * Set<T>().FromSqlRaw without change tracking and keep the first row. The other methods take the
 * context's own DbConnection, open it if needed, and run a DbCommand for no result, a scalar or a
 * reader. Nullable arguments go to SQL as DBNull.Value. The upload methods take only a data set
 * Guid, so the rows for that data set have to be in the database before they are called.
 */
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Middleware.DataModel.DTO;

namespace Middleware.DataModel
{
    public partial class EfDbContext : DbContext
    {
        /// <summary>
        /// Runs the collections-over-time statistics procedure and returns every row it produces as
        /// StatsCollectionsOverTime. Set&lt;T&gt; needs that type to be part of the context's
        /// model, and the procedure's column names must match its mapped properties.
        /// </summary>
        public virtual async Task<List<StatsCollectionsOverTime>> GetCollectionsOverTimeStatsAsync(int? organizationId
                                                                                                    , DateTime dateRangeBegin
                                                                                                    , DateTime dateRangeEnd
                                                                                                    , bool breakdownByHour
                                                                                                    , string timeZoneName
                                                                                                    , int? equipmentId = null)
        { 
            // A null organizationId or equipmentId is sent as DBNull.Value, so SQL receives NULL
            // rather than an unset parameter. Both dates lose their time of day through .Date: a
            // begin of 14:30 on some day is sent as midnight of that day. The time zone name is
            // passed through unchanged.
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId as object ?? DBNull.Value),
                new SqlParameter("@EquipmentId", equipmentId as object ?? DBNull.Value),
                new SqlParameter("@DateRangeBegin", dateRangeBegin.Date),
                new SqlParameter("@DateRangeEnd", dateRangeEnd.Date),
                new SqlParameter("@BreakdownByHour", breakdownByHour),
                new SqlParameter("@TimeZoneName", timeZoneName)
            };

            // The placeholders in the EXEC text bind to the SqlParameters by name. The
            // interpolated string has no holes, so no values are spliced into the SQL text.
            // AsNoTracking keeps the returned rows out of the change tracker.
            return await this.Set<StatsCollectionsOverTime>()
            .FromSqlRaw($"EXEC GetCollectionsOverTimeStats @OrganizationId, @EquipmentId, @DateRangeBegin, @DateRangeEnd, @BreakdownByHour, @TimeZoneName"
                        , parameters: sqlParameters)
            .AsNoTracking()
            .ToListAsync();
        }

        /// <summary>
        /// Runs the catalog-copy procedure and returns the first row it produces as a Catalog, or
        /// null when it returns no rows.
        /// </summary>
        public virtual async Task<Catalog> CopyCatalogProductsAsync(int organizationId, int catalogId, string newCatalogName, string newCatalogCode)
        {
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@CatalogId", catalogId),
                new SqlParameter("@NewCatalogName", newCatalogName),
                new SqlParameter("@NewCatalogCode", newCatalogCode)
            };

            // The list is materialized before FirstOrDefault because EF Core cannot compose
            // further query operators over an EXEC statement. FirstOrDefault therefore runs in
            // memory, and any extra rows are read and then discarded.
            return (await this.Set<Catalog>()
                .FromSqlRaw($"EXEC CopyCatalogProducts @OrganizationId, @CatalogId, @NewCatalogName, @NewCatalogCode"
                            , parameters: sqlParameters)
                .AsNoTracking()
                .ToListAsync()
            ).FirstOrDefault();
        }

        /// <summary>
        /// Runs the catalog-delete procedure with a replacement catalog id and a flag, and returns
        /// its first result row or null. What the replacement and the flag do is decided by the
        /// procedure.
        /// </summary>
        public virtual async Task<DeleteCatalogResult> DeleteCatalogAsync(int organizationId, int catalogId, int replacementCatalogId, bool addMissingProductsToReplacement)
        {
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@CatalogId", catalogId),
                new SqlParameter("@ReplacementCatalogId", replacementCatalogId),
                new SqlParameter("@AddMissingProductsToReplacement", addMissingProductsToReplacement)
            };

            return (await this.Set<DeleteCatalogResult>()
                .FromSqlRaw($"EXEC DeleteCatalog @OrganizationId, @CatalogId, @ReplacementCatalogId, @AddMissingProductsToReplacement"
                            , parameters: sqlParameters)
                .AsNoTracking()
                .ToListAsync()
            ).FirstOrDefault();
        }

        /// <summary>
        /// Adds one product to a catalog by procedure and returns the first row as
        /// AddProductsToCatalog, or null if none. It uses the same materialize-then-FirstOrDefault
        /// pattern as the other catalog methods.
        /// </summary>
        public virtual async Task<AddProductsToCatalog> AddProductToCatalogAsync(int organizationId, int catalogId, int productId)
        {
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@CatalogId", catalogId),
                new SqlParameter("@ProductId", productId)
            };

            return (await this.Set<AddProductsToCatalog>()
                .FromSqlRaw($"EXEC AddProductToCatalog @OrganizationId, @CatalogId, @ProductId"
                            , parameters: sqlParameters)
                .AsNoTracking()
                .ToListAsync()
            ).FirstOrDefault();
        }

        /// <summary>
        /// Same shape as the single-product variant, but passes a product category id to a
        /// different procedure. The result row uses the same AddProductsToCatalog type.
        /// </summary>
        public virtual async Task<AddProductsToCatalog> AddProductsByCategoryToCatalogAsync(int organizationId, int catalogId, int productCategoryId)
        {
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@CatalogId", catalogId),
                new SqlParameter("@ProductCategoryId", productCategoryId)
            };

            return (await this.Set<AddProductsToCatalog>()
                .FromSqlRaw($"EXEC AddProductsByCategoryToCatalog @OrganizationId, @CatalogId, @ProductCategoryId"
                            , parameters: sqlParameters)
                .AsNoTracking()
                .ToListAsync()
            ).FirstOrDefault();
        }

        /// <summary>
        /// Variant that passes only the organization and catalog ids. It returns the first
        /// AddProductsToCatalog row or null.
        /// </summary>
        public virtual async Task<AddProductsToCatalog> AddAllProductsToCatalogAsync(int organizationId, int catalogId)
        {
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@CatalogId", catalogId)
            };

            return (await this.Set<AddProductsToCatalog>()
                .FromSqlRaw($"EXEC AddAllProductsToCatalog @OrganizationId, @CatalogId"
                            , parameters: sqlParameters)
                .AsNoTracking()
                .ToListAsync()
            ).FirstOrDefault();
        }

        /// <summary>
        /// Runs the product-delete procedure on the context's connection and discards any result.
        /// </summary>
        public virtual async Task DeleteProductAsync(int organizationId, int productId)
        {
            // GetDbConnection returns the connection EF itself uses, not a new one. Commands here
            // therefore run on the same connection as the context's queries.
            var conn = Database.GetDbConnection();
            // The connection is opened synchronously, and only when it is not already open. It
            // stays open after the method returns, so later calls on the same context reuse it.
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@ProductId", productId)
            };

            // Only the command is disposed by this using block; the shared connection is not.
            using (var command = conn.CreateCommand())
            {
                command.CommandText = $"EXEC DeleteProduct @OrganizationId, @ProductId";
                command.Parameters.AddRange(sqlParameters);
                await command.ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// Registers equipment through a procedure and returns the first column of its first row as
        /// an int, which the method treats as the new equipment id.
        /// </summary>
        public virtual async Task<int> RegisterNewEquipmentAsync(int organizationId
                                                                , int? parentEquipmentId
                                                                , string name
                                                                , string tag
                                                                , string macAddress
                                                                , string serialNumber
                                                                , string invoiceNumber
                                                                , int catalogId
                                                                , int? locationId
                                                                , EquipmentTypes equipmentType
                                                                , int? equipmentSettingsGroupId
                                                                , EquipmentPrograms equipmentProgram
                                                                , string modemIdentifier
                                                                , string simIccId
                                                                , string activationCode
                                                                , bool assignDeviceId)
        {
            // Starts at 0, which is what the method returns if the scalar result is null.
            int newEquipmentId = 0;
            
            var conn = Database.GetDbConnection();
            // The connection is opened before the name check below. An empty name therefore throws
            // with the connection already open.
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            // Only name is validated here. Every other string argument may be null and is sent as
            // DBNull.Value.
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Cannot be null or empty", nameof(name));
            }

            using (var command = conn.CreateCommand())
            {
                // The two enum arguments are passed as enum values. SqlClient sends them as their
                // underlying integer type, so the procedure receives the numeric member value.
                // Renumbering an enum member changes what is stored.
                var sqlParameters = new[]
                {
                    new SqlParameter("@OrganizationId", organizationId),
                    new SqlParameter("@ParentEquipmentId", parentEquipmentId as object ?? DBNull.Value),
                    new SqlParameter("@Name", name),
                    new SqlParameter("@Tag", tag as object ?? DBNull.Value),
                    new SqlParameter("@MacAddress", macAddress as object ?? DBNull.Value),
                    new SqlParameter("@SerialNumber", serialNumber as object ?? DBNull.Value),
                    new SqlParameter("@InvoiceNumber", invoiceNumber as object ?? DBNull.Value),
                    new SqlParameter("@CatalogId", catalogId),
                    new SqlParameter("@LocationId", locationId as object ?? DBNull.Value),
                    new SqlParameter("@EquipmentTypeId", equipmentType),
                    new SqlParameter("@EquipmentSettingsGroupId", equipmentSettingsGroupId as object ?? DBNull.Value),
                    new SqlParameter("@EquipmentProgramId", equipmentProgram),
                    new SqlParameter("@ModemIdentifier", modemIdentifier as object ?? DBNull.Value),
                    new SqlParameter("@SIMICCID", simIccId as object ?? DBNull.Value),
                    new SqlParameter("@ActivationCode", activationCode as object ?? DBNull.Value),
                    new SqlParameter("@AssignDeviceId", assignDeviceId)
                };
                
                // The placeholder order matches the procedure's parameter list. Binding is still
                // by name, because each SqlParameter carries the matching name.
                command.CommandText = $"EXEC RegisterNewEquipment @OrganizationId" 
                                        + ", @ParentEquipmentId, @Name, @Tag, @MacAddress, @SerialNumber, @InvoiceNumber, @CatalogId"
                                        + ", @LocationId, @EquipmentTypeId, @EquipmentSettingsGroupId, @EquipmentProgramId"
                                        + ", @ModemIdentifier, @SIMICCID, @ActivationCode, @AssignDeviceId";
                command.Parameters.AddRange(sqlParameters);

                // ExecuteScalarAsync yields the first column of the first row. Convert.ToInt32
                // turns a null result (no rows) into 0, but throws InvalidCastException if that
                // column holds DBNull. A value of 42 comes back as 42.
                newEquipmentId = Convert.ToInt32(await command.ExecuteScalarAsync());
            }

            return newEquipmentId;
        }

        /// <summary>
        /// Inserts or updates a location through a procedure and builds a Location from the first
        /// result row. Some fields come from the arguments and some from the row.
        /// </summary>
        public virtual async Task<Location> UpsertLocationAsync(
                            int locationId
                            , int? catalogId
                            , int organizationId
                            , bool vms
                            , string locationName
                            , string address1
                            , string address2
                            , string city
                            , string stateOrProvince
                            , string postalCode
                            , int countryId
                            , string timeZone
                            , int? clientId
                            , decimal? longitude
                            , decimal? latitude)
        {
            var conn = Database.GetDbConnection();
            // If the procedure returns no rows, this freshly constructed Location is returned with
            // only its default values.
            Location upsertedLocation = new Location();

            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                // Four of the address parts are sent as empty strings when null, not as NULL. The
                // other nullable ints and decimals become DBNull.Value. locationName, postalCode
                // and timeZone are passed as given, with no null substitution.
                var sqlParameters = new[]
                {
                    new SqlParameter("@Id", locationId),
                    new SqlParameter("@OrganizationId", organizationId),
                    new SqlParameter("@VMS", vms),
                    new SqlParameter("@CatalogId", catalogId as object ?? DBNull.Value),
                    new SqlParameter("@LocationName", locationName),
                    new SqlParameter("@Address1", address1 ?? string.Empty),
                    new SqlParameter("@Address2", address2 ?? string.Empty),
                    new SqlParameter("@City", city ?? string.Empty),
                    new SqlParameter("@StateOrProvince", stateOrProvince ?? string.Empty),
                    new SqlParameter("@PostalCode", postalCode),
                    new SqlParameter("@CountryId", countryId),
                    new SqlParameter("@TimeZone", timeZone),
                    new SqlParameter("@ClientId", clientId as object ?? DBNull.Value),
                    new SqlParameter("@Longitude", longitude as object ?? DBNull.Value),
                    new SqlParameter("@Latitude", latitude as object ?? DBNull.Value)
                };

                command.CommandText = "EXEC UpsertLocation @Id, @OrganizationId, @VMS, @CatalogId, @LocationName, @Address1, @Address2, @City, @StateOrProvince, @PostalCode, @CountryId, @TimeZone, @ClientId, @Longitude, @Latitude";
                
                command.Parameters.AddRange(sqlParameters);

                // The using declaration disposes the reader when the enclosing command block ends.
                using var result = await command.ExecuteReaderAsync();

                // Only the first row is read; any further rows are ignored.
                if (result.HasRows == true)
                {
                    await result.ReadAsync();
                    // Country code and name come from the result row, but the country Id is taken
                    // from the countryId argument.
                    upsertedLocation.Country = new Country()
                    {
                        Code = result["CountryCode"].ToString(),
                        Id = countryId,
                        Name = result["CountryName"].ToString()
                    };
                    // Convert.ToInt32 throws if Id is DBNull, so the procedure must return a
                    // non-null Id whenever it returns a row.
                    upsertedLocation.Id = Convert.ToInt32(result["Id"]);
                    // CatalogId is the one result column checked for DBNull; it maps to null
                    // rather than throwing.
                    upsertedLocation.CatalogId = result["CatalogId"] != DBNull.Value ? (int?)Convert.ToInt32(result["CatalogId"]) : null;
                    // OrganizationId, VMS and LocationName are copied from the arguments, not read
                    // back. The procedure may alter these values, and any such change will not
                    // appear in the returned object. Only the fields assigned in this block are
                    // set; the rest keep their Location defaults.
                    upsertedLocation.OrganizationId = organizationId;
                    upsertedLocation.VMS = vms;
                    upsertedLocation.LocationName = locationName;
                    // DBNull.ToString() returns an empty string, so a NULL column here becomes ""
                    // rather than null.
                    upsertedLocation.Address1 = result["Address1"].ToString();
                    upsertedLocation.Address2 = result["Address2"].ToString();
                    upsertedLocation.City = result["City"].ToString();
                    upsertedLocation.StateOrProvince = result["StateOrProvince"].ToString();
                    upsertedLocation.TimeZone = result["TimeZone"].ToString();
                    // Convert.ToDateTime throws on DBNull. Both Created and LastUpdated must
                    // therefore be non-null in the returned row.
                    upsertedLocation.Created = Convert.ToDateTime(result["Created"]);
                    upsertedLocation.LastUpdated = Convert.ToDateTime(result["LastUpdated"]);
                }
                // Closing the reader explicitly frees the shared connection for the next command.
                // A connection without multiple active result sets allows only one open reader at
                // a time.
                result.Close();
            }

            return upsertedLocation;
        }

        /// <summary>
        /// Copies every row of the DataTable into the named table with SqlBulkCopy. It uses only
        /// the connection string, so the copy runs on its own connection, outside the context's
        /// connection and any transaction on it.
        /// </summary>
        public virtual async Task BulkLoadDataAsync(string destinationTableName, DataTable dataToLoad)
        {
            using (var bulkCopy = new SqlBulkCopy(Database.GetDbConnection().ConnectionString))
            {
                bulkCopy.DestinationTableName = destinationTableName;
                // Each DataTable column is mapped to a destination column of the same name. Column
                // names must match the table's names, though the order may differ; a name missing
                // from the table makes the copy fail.
                foreach (DataColumn column in dataToLoad.Columns)
                {
                    bulkCopy.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                }
                // With no BatchSize set, all rows are sent in a single batch.
                await bulkCopy.WriteToServerAsync(dataToLoad);
            }
        }

        /// <summary>Processes the Products file that was uploaded in the dataset table</summary>
        /// <param name="dataSetId">Id of the dataset that identifies the products we should process to upsert existing products.</param>
        public virtual async Task ProcessProductsUploadAsync(Guid dataSetId)
        {
            // Opens the shared connection if needed and runs the products-upload procedure for the
            // given data set, reading no result.
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@DataSetId", dataSetId)
                };

                // The Guid is the only input. The rows to process are found by the procedure
                // through this data set id.
                command.CommandText = $"EXEC ProcessProductsUpload @DataSetId";

                command.Parameters.AddRange(sqlParameters);
                await command.ExecuteNonQueryAsync();
            }

        }

        /// <summary>
        /// Runs the pending-settings cancel procedure for one piece of equipment, scoped by
        /// organization, with no result read.
        /// </summary>
        public virtual async Task EquipmentSettingsCancelPendingAsync(int organizationId, int equipmentId)
        {
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@OrganizationId", organizationId),
                    new SqlParameter("@EquipmentId", equipmentId)
                };

                command.CommandText = $"EXEC EquipmentSettingsCancelPending @OrganizationId, @EquipmentId";

                command.Parameters.AddRange(sqlParameters);
                await command.ExecuteNonQueryAsync();
            }
        }

        /// <summary>
        /// Deletes one product image through a procedure, reading no result.
        /// </summary>
        public virtual async Task DeleteProductImageAsync(int organizationId, int productId, ProductsDbMediaDataType mediaDataType)
        {
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            // The media type is sent by its enum member name from ToString(), not by its number.
            // Renaming a member changes the string the procedure receives.
            var sqlParameters = new[]
            {
                new SqlParameter("@OrganizationId", organizationId),
                new SqlParameter("@ProductId", productId),
                new SqlParameter("@MediaDataTypeName", mediaDataType.ToString())
            };

            using (var command = conn.CreateCommand())
            {
                command.CommandText = $"EXEC DeleteProductImage @OrganizationId, @ProductId, @MediaDataTypeName";
                command.Parameters.AddRange(sqlParameters);
                await command.ExecuteNonQueryAsync();
            }
        }

        /// <summary>Validates the products in the upload dataset to ensure they have unique identifiers in the file</summary>
        /// <param name="dataSetId">Id of the dataset that identifies the products we should validate.</param>
        /// <returns>bool, 1 if there are errors, 0 if not</returns>
        public virtual async Task<bool> ErrorCheckProductsUploadAsync(Guid dataSetId)
        {
            // Stays false unless the scalar converts to true.
            bool response = false;
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@DataSetId", dataSetId)
                };

                command.CommandText = $"EXEC ErrorCheckProductsUpload @DataSetId";

                command.Parameters.AddRange(sqlParameters);
                // Convert.ToBoolean maps a numeric 1 to true and 0 to false, and a null result (no
                // rows) to false. A DBNull value throws InvalidCastException, and a string other
                // than "True" or "False" throws FormatException.
                response = Convert.ToBoolean(await command.ExecuteScalarAsync());
            }
            return response;
         }

        /// <summary>
        /// Same pattern as the products check, run against the catalog-upload procedure. It returns
        /// true when the procedure's scalar converts to true.
        /// </summary>
        public virtual async Task<bool> ErrorCheckCatalogUploadAsync(Guid dataSetId)
        {
            bool response = false;
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@DataSetId", dataSetId)
                };

                command.CommandText = $"EXEC ErrorCheckCatalogUpload @DataSetId";

                command.Parameters.AddRange(sqlParameters);
                response = Convert.ToBoolean(await command.ExecuteScalarAsync());
            }
            return response;
         }

        /// <summary>Processes products in the uploaded list that exist in the products table adding new ones as necessary</summary>
        /// <param name="dataSetId">Id of the dataset that identifies the products we should process.</param>
        public virtual async Task ProcessCatalogUploadAsync(Guid dataSetId)
        {
            // Opens the shared connection if needed and runs the catalog-upload procedure for the
            // data set, reading no result.
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@DataSetId", dataSetId)
                };

                command.CommandText = $"EXEC ProcessCatalogUpload @DataSetId";

                command.Parameters.AddRange(sqlParameters);
                await command.ExecuteNonQueryAsync();
            }
        }

        /// <summary>Updates or adds an entry in the notification history table that will be used to track the last time an email
        /// notification was sent for this group and recipient. If the row does not exist it will be created with the current date/time</summary>
        /// <param name="equipmentGroupId">The group of equipment tracked</param>
        /// <param name="recipient">Email address of the notification recipient</param>
        public virtual void UpsertNotificationHistoryEntry(int equipmentGroupId, string recipient)
        {
            // Synchronous method: both the open and the ExecuteNonQuery block the calling thread.
            // The recipient is sent as given, with no null substitution.
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@EquipmentGroupId", equipmentGroupId),
                    new SqlParameter("@Recipient", recipient)
                };

                command.CommandText = $"EXEC UpsertNotificationHistoryEntry @EquipmentGroupId, @Recipient";

                command.Parameters.AddRange(sqlParameters);
                command.ExecuteNonQuery();
            };

        }

        /// <summary>
        /// Runs the default-catalog creation procedure for an organization and returns its scalar
        /// as a bool. The false, null and DBNull cases follow the same conversion rules as the
        /// upload checks.
        /// </summary>
        public virtual async Task<bool> CreateDefaultDrasaRexCatalogAsync(int organizationId)
        {
            bool response = false;

            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@OrganizationId", organizationId)
                };

                command.CommandText = $"EXEC CreateDefaultDrasaRexCatalog @OrganizationId";

                command.Parameters.AddRange(sqlParameters);
                response = Convert.ToBoolean(await command.ExecuteScalarAsync());
            }
            return response;
        }

        /// <summary>
        /// Synchronous form of CommitBadgesUploadAsync, with the same parameters and procedure. The
        /// nullable field arguments are sent as DBNull.Value when null; badgeNumField and
        /// lastUpdated are always supplied.
        /// </summary>
        public virtual void CommitBadgesUpload(Guid dataSetId, int badgeNumField, int? firstNameField, int? lastNameField, int? emailAddressField, int? mobileNumField, DateTime lastUpdated)
        {
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@DataSetId", dataSetId),
                    new SqlParameter("@BadgeNumField", badgeNumField),
                    new SqlParameter("@FirstNameField", firstNameField as object ?? DBNull.Value),
                    new SqlParameter("@LastNameField", lastNameField as object ?? DBNull.Value),
                    new SqlParameter("@EmailAddressField", emailAddressField as object ?? DBNull.Value),
                    new SqlParameter("@MobileNumField", mobileNumField as object ?? DBNull.Value),
                    new SqlParameter("@LastUpdated", lastUpdated),
                };
                // The class's longRunningQuerySeconds value, in seconds, replaces the command's
                // default timeout. Without it, a slow commit would be cancelled at the provider
                // default.
                command.CommandTimeout = longRunningQuerySeconds;

                command.CommandText = $"EXEC CommitBadgesUpload @DataSetId, @BadgeNumField, @FirstNameField, @LastNameField, @EmailAddressField, @MobileNumField, @LastUpdated";
                command.Parameters.AddRange(sqlParameters);
                command.ExecuteNonQuery();
            };
        }

        /// <summary>
        /// Asynchronous twin of CommitBadgesUpload. It builds identical parameters and timeout and
        /// awaits ExecuteNonQueryAsync; only the connection open is synchronous. Changes to the
        /// parameter list should be made in both methods.
        /// </summary>
        public virtual async Task CommitBadgesUploadAsync(Guid dataSetId, int badgeNumField, int? firstNameField, int? lastNameField, int? emailAddressField, int? mobileNumField, DateTime lastUpdated)
        {
            var conn = Database.GetDbConnection();
            if (conn.State != ConnectionState.Open) { conn.Open(); }

            using (var command = conn.CreateCommand())
            {
                var sqlParameters = new[]
                {
                    new SqlParameter("@DataSetId", dataSetId),
                    new SqlParameter("@BadgeNumField", badgeNumField),
                    new SqlParameter("@FirstNameField", firstNameField as object ?? DBNull.Value),
                    new SqlParameter("@LastNameField", lastNameField as object ?? DBNull.Value),
                    new SqlParameter("@EmailAddressField", emailAddressField as object ?? DBNull.Value),
                    new SqlParameter("@MobileNumField", mobileNumField as object ?? DBNull.Value),
                    new SqlParameter("@LastUpdated", lastUpdated),
                };
                command.CommandTimeout = longRunningQuerySeconds;

                command.CommandText = $"EXEC CommitBadgesUpload @DataSetId, @BadgeNumField, @FirstNameField, @LastNameField, @EmailAddressField, @MobileNumField, @LastUpdated";
                command.Parameters.AddRange(sqlParameters);
                await command.ExecuteNonQueryAsync();
            }
        }
    }
}

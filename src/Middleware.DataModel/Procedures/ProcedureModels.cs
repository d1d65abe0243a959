/*
 * Defines flat result-row shapes, one partial class per result set, whose properties receive the
 * columns a database query returns. Most rows mix strings, ints, dates and decimals.
 * Column(TypeName) attributes pin decimal columns to a SQL precision and scale. For example,
 * decimal(9,2) allows nine digits with two after the point, so its largest value is 9999999.99.
 * decimal(5,2) tops out at 999.99, and decimal(5,5) has no integer digits, so a value must lie
 * strictly between -1 and 1. Non-nullable value-type properties need a non-null value in their
 * column, while the nullable ones can be empty.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#nullable disable

namespace Middleware.DataModel
{
    public partial class AddProductsToCatalog
    {
        /// <summary>
        /// A count and a text reason come back together in one row. With nullable checking
        /// disabled, FailureReason is an ordinary string reference that may be null.
        /// </summary>
        public int ProductsAdded { get; set; }
        public string FailureReason { get; set; }
    }

    public partial class AggregateEquipmentSales
    {
        public int RecordsAdded { get; set; }
        public string Error { get; set; }
    }

    public partial class CollectionPeriodsByEquipment
    {
        /// <summary>
        /// StartDate is non-nullable and EndDate is nullable, so a row can have a start with no
        /// end, but not an end with no start.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }

    public partial class DashboardEquipmentStats
    {
        public int EquipmentCount { get; set; }
        public int EquipmentOnlineCount { get; set; }
    }

    public partial class DeleteCatalogResult
    {
        public int CatalogsDeleted { get; set; }
        public int AddedProductCount { get; set; }
    }

    public partial class EquipmentActivityStatusReport
    {
        public string CustomerNumber { get; set; }
        public string OperatorName { get; set; }
        public string SerialNumber { get; set; }
        public string Invoice { get; set; }
        public string EquipmentName { get; set; }
        public string EquipmentType { get; set; }
        public string VMS { get; set; }
        public string Program { get; set; }
        public string LocationID { get; set; }
        /// <summary>
        /// All three dates are nullable, so equipment that has never been activated, sold or online
        /// still maps. The remaining columns are plain strings.
        /// </summary>
        public DateTime? ActivationDate { get; set; }
        public DateTime? LastSale { get; set; }
        public DateTime? LastOnline { get; set; }
    }

    public partial class EquipmentProductImage
    {
        /// <summary>
        /// Every value-type property here is nullable, including Id, so a row whose columns are all
        /// null still maps. Nothing in this class keeps SizeInBytes equal to Data.Length.
        /// </summary>
        public int? Id { get; set; }
        public DateTime? Created { get; set; }
        public byte[] Data { get; set; }
        public Guid? DataFileGuid { get; set; }
        public string Filename { get; set; }
        public DateTime? LastUpdated { get; set; }
        public string MimeType { get; set; }
        public int? OrganizationId { get; set; }
        public int? SizeInBytes { get; set; }
        public string MD5Hash { get; set; }
        /// <summary>
        /// The five PDB_ ids are independent nullable ints, and any subset of them may be null.
        /// </summary>
        public int? PDB_NutrLand_Id { get; set; }
        public int? PDB_NutrPort_Id { get; set; }
        public int? PDB_Thumb_Id { get; set; }
        public int? PDB_ThumbJpg_Id { get; set; }
        public int? PDB_3DModel_Id { get; set; }
    }

    public partial class GetPromotionIssues
    {
        /// <summary>
        /// EquipmentGroupId is nullable but EquipmentId is not, so an issue row may lack a group
        /// but must name equipment.
        /// </summary>
        public int? EquipmentGroupId { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public string Issue { get; set; }
    }

    public partial class RankEquipmentBySalesForPeriod
    {
        /// <summary>
        /// TransactionCount is an int, so counts above 2147483647 cannot be held. The same limit
        /// applies to RankOrgsBySalesForPeriod.
        /// </summary>
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public int OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public int TransactionCount { get; set; }
    }

    public partial class RankOrgsBySalesForPeriod
    {
        public string Name { get; set; }
        public int TransactionCount { get; set; }
    }

    public partial class ReportCancelledCartsDetails
    {
        public DateTime TransactionDate { get; set; }
        public string RecordType { get; set; }
        public string PaymentType { get; set; }
        public int Id { get; set; }
        public string TransactionId { get; set; }
        public string EquipmentName { get; set; }
        public int EquipmentId { get; set; }
        public string ClientName { get; set; }
        public string LocationName { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Money columns use decimal(9,2), so each amount has two places after the point and cannot
        /// exceed 9999999.99.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal Price { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax { get; set; }
        /// <summary>
        /// All five digits of decimal(5,5) fall after the point. A rate written as 0.0725 is held
        /// as 0.07250, and a value of 1 or more cannot fit.
        /// </summary>
        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Fee { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Deposit { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Discount { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Subtotal { get; set; }
        /// <summary>
        /// PurchaseTotal is the only nullable money field in this row, so it can be absent while
        /// Price, Tax, Fee, Deposit, Discount and Subtotal still need values.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal? PurchaseTotal { get; set; }
    }

    public partial class ReportCancelledCartsSummary
    {
        /// <summary>
        /// Carries the same identifying columns as ReportCancelledCartsDetails but has a single
        /// decimal(9,2) Total in place of the per-line product and amount fields.
        /// </summary>
        public DateTime TransactionDate { get; set; }
        public string RecordType { get; set; }
        public string PaymentType { get; set; }
        public int Id { get; set; }
        public string TransactionId { get; set; }
        public string ClientName { get; set; }
        public string LocationName { get; set; }
        public string EquipmentName { get; set; }
        public int EquipmentId { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Total { get; set; }
    }

    public partial class ReportContactChannels
    {
        /// <summary>
        /// Each row pairs organization, contact type, topic, channel and recipient strings with one
        /// integer ContactCount.
        /// </summary>
        public int OrganizationId { get; set; }
        public string Organization { get; set; }
        public string ContactType { get; set; }
        public string ContactTopic { get; set; }
        public string ContactChannel { get; set; }
        public string ContactRecipient { get; set; }
        public int ContactCount { get; set; }
    }

    public partial class ReportMonthlyEquipmentBillingList
    {
        public string CustomerNum { get; set; }
        public string OrgName { get; set; }
        public string VMS { get; set; }
        public bool Canteen { get; set; }
        public bool CokeBottler { get; set; }
        public string ProgramName { get; set; }
        public string EquipmentTypeName { get; set; }
        public int EquipmentCount { get; set; }
        /// <summary>
        /// MonthlyRate is decimal(5,2), narrower than the decimal(9,2) amounts elsewhere, so 999.99
        /// is its highest value. SpecialRate is a separate boolean beside it.
        /// </summary>
        [Column(TypeName = "decimal(5,2)")]
        public decimal MonthlyRate { get; set; }
        public bool SpecialRate { get; set; }
    }

    public partial class ReportProgramEquipmentBilling
    {
        public string Affiliate { get; set; }
        public string Invoice { get; set; }
        public string PositionId { get; set; }
        public string EquipmentType { get; set; }
        public string LocationId { get; set; }
        public string MID { get; set; }
        public string TID { get; set; }
        /// <summary>
        /// ActivationDate is non-nullable here, unlike the nullable one in
        /// EquipmentActivityStatusReport, so a row needs a date in that column. TotalSales uses
        /// decimal(9,2).
        /// </summary>
        public DateTime ActivationDate { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal TotalSales { get; set; }
    }

    public partial class ReportDrasaRexAnnualBilling
    {
        /// <summary>
        /// Has the same properties, order and column types as ReportMonthlyEquipmentBillingList but
        /// shares no base type with it, so a change to one does not reach the other.
        /// </summary>
        public string CustomerNum { get; set; }
        public string OrgName { get; set; }
        public string VMS { get; set; }
        public bool Canteen { get; set; }
        public bool CokeBottler { get; set; }
        public string ProgramName { get; set; }
        public string EquipmentTypeName { get; set; }
        public int EquipmentCount { get; set; }
        [Column(TypeName = "decimal(5,2)")]
        public decimal MonthlyRate { get; set; }
        public bool SpecialRate { get; set; }
    }

    public partial class SaleList
    {
        public int Id { get; set; }
        public DateTime TransactionDate { get; set; }
        public string TransactionId { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public string ClientName { get; set; }
        public string LocationName { get; set; }
        public string PaymentType { get; set; }
        public string BadgeNum { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Total { get; set; }
        /// <summary>
        /// RecordsFiltered and RecordsTotal are per-row fields beside the sale columns, so the
        /// counts arrive inside the row set itself. An empty result has no row to read them from.
        /// </summary>
        public int RecordsFiltered { get; set; }
        public int RecordsTotal { get; set; }
    }

    public partial class SaleListCounts
    {
        /// <summary>
        /// Both counts come back as ints in a single row.
        /// </summary>
        public int SalesCount { get; set; }
        public int SaleItemsCount { get; set; }
    }

    public partial class SaleListItemExport
    {
        public int Id { get; set; }
        public DateTime TransactionDate { get; set; }
        public string Name { get; set; }
        public string Client { get; set; }
        public string Location { get; set; }
        public int EquipmentId { get; set; }
        public string TransactionId { get; set; }
        public string StatusName { get; set; }
        public string PaymentType { get; set; }
        public string BadgeNum { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public int Quantity { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Price { get; set; }
        /// <summary>
        /// Taxes are flattened into four numbered slots, each with an ID, a name, a decimal(9,2)
        /// amount and a decimal(5,5) rate. Since there is no collection, a line can report at most
        /// four taxes.
        /// </summary>
        public string TaxID1 { get; set; }
        public string TaxName1 { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax1 { get; set; }
        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate1 { get; set; }
        public string TaxID2 { get; set; }
        public string TaxName2 { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax2 { get; set; }
        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate2 { get; set; }
        public string TaxID3 { get; set; }
        public string TaxName3 { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax3 { get; set; }
        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate3 { get; set; }
        public string TaxID4 { get; set; }
        public string TaxName4 { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Tax4 { get; set; }
        [Column(TypeName = "decimal(5,5)")]
        public decimal TaxRate4 { get; set; }
        /// <summary>
        /// Fee, Deposit and Discount are non-nullable decimals, so each row must supply a number
        /// for them.
        /// </summary>
        [Column(TypeName = "decimal(9,2)")]
        public decimal Fee { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Deposit { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Discount { get; set; }
    }

    public partial class StatsRankEventTypesByVolume
    {
        /// <summary>
        /// The stats rows pair labels or ids with an int count. Occurrences, EventCount,
        /// MessageCount and DocCount all cap at 2147483647.
        /// </summary>
        public string EventType { get; set; }
        public int Occurrences { get; set; }
    }

    public partial class StatsRankEquipmentByEvents
    {
        public int OrganizationId { get; set; }
        public string OrganizationName { get; set; }
        public int EquipmentId { get; set; }
        public string EquipmentName { get; set; }
        public int EventCount { get; set; }
    }

    public partial class StatsRankVmsMessageTypesByVolume
    {
        public string MessageType { get; set; }
        public int MessageCount { get; set; }
    }

    public partial class StatsVmsMessagesOverTime
    {
        /// <summary>
        /// TransactionTime is a non-nullable DateTime, so each bucket row must carry a time
        /// alongside its DocCount.
        /// </summary>
        public DateTime TransactionTime { get; set; }
        public int DocCount { get; set; }
    }

    public partial class UnprocessedIntelSalesByOrg
    {
        /// <summary>
        /// Cost and Discounted are decimal(9,2). CultureInfoCode is kept as a plain string and is
        /// not parsed in this class.
        /// </summary>
        public int SaleId { get; set; }
        public string CultureInfoCode { get; set; }
        public string WWID { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Cost { get; set; }
        public string Description { get; set; }
        public string ItemNumber { get; set; }
        public string LocationName { get; set; }
        public string Machine { get; set; }
        public string SupplierNumber { get; set; }
        public int VendedQuantity { get; set; }
        public DateTime DateVended { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Discounted { get; set; }
        public string TransactionID { get; set; }
    }

    public partial class UnprocessedVALVITRASalesByOrg
    {
        public int SaleId { get; set; }
        public int Source_ID { get; set; }
        public string VALVITRA_ID { get; set; }
        public string POS_ID { get; set; }
        public string External_Reference_ID { get; set; }
        /// <summary>
        /// Source_ID is an int while VALVITRA_ID, POS_ID and External_Reference_ID are strings.
        /// TimestampDate is a non-nullable DateTime, and Price uses decimal(9,2).
        /// </summary>
        public DateTime TimestampDate { get; set; }
        public string Scancode { get; set; }
        public string Product_Description { get; set; }
        public int Quantity { get; set; }
        [Column(TypeName = "decimal(9,2)")]
        public decimal Price { get; set; }
    }
}

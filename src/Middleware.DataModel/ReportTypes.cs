/*
 * Report kinds, numbered from 1, with EquipmentBilling first.
 */
namespace Middleware.DataModel
{
    public enum ReportTypes
    {
        EquipmentBilling = 1,
        TalveNoSales,
        CustomerOperatorContact,
        SalesDetails
    }
}

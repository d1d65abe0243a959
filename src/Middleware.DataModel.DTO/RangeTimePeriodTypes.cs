/*
 * The same periods as ReportTimePeriods, but one higher: 1 is Today here and Yesterday there.
 */
namespace Middleware.DataModel.DTO
{
    public enum RangeTimePeriodTypes
    {
        Today = 1,
        Yesterday = 2,
        ThisWeek = 3,
        ThisMonth = 4,
        LastWeek = 5,
        LastMonth = 6,
        Custom = 7
    }
}

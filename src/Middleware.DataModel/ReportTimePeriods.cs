/*
 * Report date ranges; Today is 0 and Custom is the last, 6.
 */
namespace Middleware.DataModel
{
    public enum ReportTimePeriods
    {
        Today,
        Yesterday,
        ThisWeek,
        ThisMonth,
        LastWeek,
        LastMonth,
        Custom
    }
}

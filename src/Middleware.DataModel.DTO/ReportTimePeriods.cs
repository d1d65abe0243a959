/*
 * Report periods numbered from 0, so a TimePeriod left unset in ReportCriteria means Today.
 */
namespace Middleware.DataModel.DTO
{
    public enum ReportTimePeriods
    {
        Today = 0,
        Yesterday = 1,
        ThisWeek = 2,
        ThisMonth = 3,
        LastWeek = 4,
        LastMonth = 5,
        Custom = 6
    }
}

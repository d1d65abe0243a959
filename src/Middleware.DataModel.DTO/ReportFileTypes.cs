/*
 * Output format for generated reports, numbered from 1.
 */
namespace Middleware.DataModel.DTO
{
    public enum ReportFileTypes
    {
        Excel = 1,
        CSV = 2
    }
}

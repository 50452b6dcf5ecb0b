/*
 * Report output choice, with Pdf fixed at 0 and Csv at 1.
 */
namespace MemberManager.Common.Enums;

public enum ReportOutputFormat
{
    Pdf = 0,
    Csv = 1
}

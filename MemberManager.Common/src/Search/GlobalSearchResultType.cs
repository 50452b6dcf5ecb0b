/*
 * Lists global search result kinds numbered from 0, labelled through Description attributes rather
 * than Display.
 */
using System.ComponentModel;

namespace MemberManager.Common.Search;

public enum GlobalSearchResultType
{
    [Description("Person")]
    Person = 0,

    [Description("Job Request")]
    JobRequest = 1,

    [Description("Company")]
    Company = 2,

    [Description("Grievance")]
    Grievance = 3
}

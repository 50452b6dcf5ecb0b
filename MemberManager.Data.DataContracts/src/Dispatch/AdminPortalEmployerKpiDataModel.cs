/*
 * Holds one employer's counts of active worksites, unfilled job requests and active workers, keyed
 * by EmployerId.
 */
using System;

namespace MemberManager.Data.DataContracts.Dispatch;

public class AdminPortalEmployerKpiDataModel
{
    public Guid EmployerId { get; set; }

    public int ActiveWorksiteCount { get; set; }

    public long UnfilledJobRequestCount { get; set; }

    public long ActiveWorkerCount { get; set; }

}

using System.Collections.Generic;

namespace MemberManager.Common;

/// <summary>
/// Both lists start null unless the job sets them, so readers must check for null before using
/// them.
/// </summary>
public class PurgeOutOfWorkListCompletionModel : BackgroundJobCompletionModel
{
    /// <summary>
    /// List of out of works registries that were purged.
    /// 
    /// Added to track when each did set so that they are not run again the next time the job is run if there are too many to complete the run.
    /// </summary>
    public List<string> SuccessfulOutOfWorkRegistryNames { get; set; }

    /// <summary>
    /// List of out of works registries that were not purged due to not all the members not being non-contactable
    /// 
    /// Added to track when each did set so that they are not run again the next time the job is run if there are too many to complete the run.
    /// </summary>
    public List<string> FailedOutOfWorkRegistryNames { get; set; }
}

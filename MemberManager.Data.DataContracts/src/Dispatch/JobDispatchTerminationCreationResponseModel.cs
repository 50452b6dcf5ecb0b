/*
 * Returns a newly created termination together with the out-of-work registries the person may
 * sign. It also reports whether a registration was reactivated and which registry that was.
 */
using System.Collections.Generic;
using MemberManager.Data.DataContracts.Person;

namespace MemberManager.Data.DataContracts.Dispatch;


public class JobDispatchTerminationCreationResponseModel
{
    public JobDispatchTerminationDto Termination { get; set; }

    public List<PersonEligibleOutOfWorkListItem> EligibleRegistriesToSign { get; set; }

    public bool WasOutOfWorkRegistrationReactivated { get; set; }

    public string OutOfWorkRegistryReactivated { get; set; }
}

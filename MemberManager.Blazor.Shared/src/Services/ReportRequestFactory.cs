/*
 * Builds the report requests the client sends to the report service, one static factory method per
 * report, each returning a ReportRequestDto set to PDF output with a report name and a dictionary
 * of named parameters. Most methods first check their identifiers and creator initials, then fill
 * in parameters, turning GUIDs and dates into text with ToReportFormatString. Optional inputs are
 * swapped for fixed values such as "All" or 0. Some reports are marked shared, some private, and
 * some leave that flag at the DTO's default. The class holds no state, so every call builds a
 * fresh, independent request.
 */
using MemberManager.Common;
using MemberManager.Common.Enums;
using MemberManager.Common.Extensions;
using MemberManager.Data.DataContracts.Dispatch;
using System;
using System.Collections.Generic;

namespace MemberManager.Blazor.Shared.Services;

public static class ReportRequestFactory
{
	private const string CreatorInitialsReportParameterName = "CreatorInitials";

	/// <summary>
	/// Checks a dispatch record before handing its two ids to the GUID overload. A null record
	/// throws ArgumentNullException. An empty JobRequestDispatchId means the record was never
	/// saved, and a missing PersonId cannot be passed on, so both throw InvalidOperationException
	/// rather than producing a slip with blank ids.
	/// </summary>
	public static ReportRequestDto CreateDispatchSlipReportRequestFromJobRequestDispatch(JobRequestDispatchDto dispatch)
	{
		if (dispatch == null)
		{
			throw new ArgumentNullException(nameof(dispatch));
		}
		if (dispatch.JobRequestDispatchId == Guid.Empty)
		{
			throw new InvalidOperationException("The supplied dispatch record is not a saved job request dispatch record.");
		}
		if (!dispatch.PersonId.HasValue)
		{
			throw new InvalidOperationException("The supplied dispatch record does not have a Person ID set on it.");
		}
		return CreateDispatchSlipReportRequestFromJobRequestDispatch(dispatch.JobRequestDispatchId, dispatch.PersonId.Value);
	}

	public static ReportRequestDto CreateDispatchSlipReportRequestFromJobRequestDispatch(Guid jobRequestDispatchId, Guid personId)
	{
		// One check covers both ids, so the message does not say which of them was empty.
		if (jobRequestDispatchId == Guid.Empty || personId == Guid.Empty)
		{
			throw new ArgumentException("Both arguments must not be empty GUIDs");
		}
		return new ReportRequestDto
		{
			IsSharedReport = true,
			Format = ReportOutputFormat.Pdf,
			ReportName = "Job Request Dispatch Slip",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{
					"JobRequestDispatchId",
					jobRequestDispatchId.ToReportFormatString()
				}
			}
		};
	}

	/// <summary>
	/// Builds the dispatch history request for one employer and worksite over a date range. An
	/// empty employer GUID and a worksite id of zero or below are rejected before anything is
	/// built. The start and end dates are formatted but not compared with each other.
	/// IsSharedReport is not assigned, so it keeps whatever default the DTO gives it.
	/// </summary>
	public static ReportRequestDto CreateDispatchHistoryReportRequest(Guid employerId, int worksiteId, DateOnly startDate, DateOnly endDate, bool welderOnly, string? shift)
	{
		if (employerId == Guid.Empty)
		{
			throw new ArgumentNullException("employerId");
		}
		if (worksiteId <= 0)
		{
			throw new ArgumentException("worksiteId must be greater than 0", "worksiteId");
		}
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			ReportName = "Dispatch History",
			Parameters = new Dictionary<string, object>
			{
				{
					"EmployerId",
					employerId.ToReportFormatString()
				},
				{ "WorksiteId", worksiteId },
				{
					"StartDate",
					startDate.ToReportFormatString()
				},
				{
					"EndDate",
					endDate.ToReportFormatString()
				},
				{
					"Shift",
					shift ?? "All"
				},
				{ "WelderOnly", welderOnly }
			}
		};
	}

	/// <summary>
	/// Neither argument is checked, and both are optional. A missing employer becomes "All" and a
	/// missing worksite becomes 0. For example, calling this with (null, 12) sends EmployerId "All"
	/// and WorksiteId 12.
	/// </summary>
	public static ReportRequestDto CreateMembersCurrentlyWorkingRequest(Guid? employerId, int? worksiteId)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Members Currently Working",
			Parameters = new Dictionary<string, object>
			{
				{
					"EmployerId",
					employerId?.ToReportFormatString() ?? "All"
				},
				{
					"WorksiteId",
					worksiteId ?? 0
				}
			}
		};
	}

	/// <summary>
	/// The requisition id is passed through without an empty-GUID check.
	/// </summary>
	public static ReportRequestDto CreateRequisitionFormRequest(Guid requisitionId)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = true,
			ReportName = "Job Request Form",
			Parameters = new Dictionary<string, object>
			{
				{
					"RecordId",
					requisitionId.ToReportFormatString()
				}
			}
		};
	}

	/// <summary>
	/// Uses the same report name as CreateJobRequestWeldTestRequestFormRequest. Only the Type
	/// parameter, "Requisition" here and "JobRequest" there, tells the report which kind of record
	/// RecordId points to.
	/// </summary>
	public static ReportRequestDto CreateRequisitionWeldTestRequestFormRequest(Guid requisitionId)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = true,
			ReportName = "Weld Test Request Form",
			Parameters = new Dictionary<string, object>
			{
				{
					"RecordId",
					requisitionId.ToReportFormatString()
				},
				{ "Type", "Requisition" }
			}
		};
	}

	public static ReportRequestDto CreateJobRequestWeldTestRequestFormRequest(Guid jobRequestId)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = true,
			ReportName = "Weld Test Request Form",
			Parameters = new Dictionary<string, object>
			{
				{
					"RecordId",
					jobRequestId.ToReportFormatString()
				},
				{ "Type", "JobRequest" }
			}
		};
	}

	/// <summary>
	/// Initials are required: null throws ArgumentNullException, and an empty or whitespace string
	/// throws ArgumentException. The lodge id is not checked for an empty GUID. A null travel card
	/// id is sent as "All", so one lodge letter can cover every card instead of a single one.
	/// </summary>
	public static ReportRequestDto CreateTravelCardLetterRequest(DateOnly issuedDate, Guid recipientLodgeId, Guid? personTravelCardId, string? copeInitials)
	{
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Travel Card Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"IssuedDate",
					issuedDate.ToReportFormatString()
				},
				{
					"PersonTravelCardId",
					personTravelCardId?.ToReportFormatString() ?? "All"
				},
				{
					"LodgeId",
					recipientLodgeId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	/// <summary>
	/// Runs ThrowIfEmpty on the file id first and only then checks the initials, so a caller who
	/// passes two bad arguments sees the id error. The letter methods below follow the same order.
	/// </summary>
	public static ReportRequestDto CreateTransferInCardRequestLetterRequest(Guid membershipFileId, string? copeInitials)
	{
		membershipFileId.ThrowIfEmpty("membershipFileId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Transfer In Card Request Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"MembershipFileId",
					membershipFileId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateMembershipApprovalLetterRequest(Guid membershipFileId, string? copeInitials)
	{
		membershipFileId.ThrowIfEmpty("membershipFileId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Membership Approval Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"MembershipFileId",
					membershipFileId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateWithdrawalCardApplicationLetterRequest(Guid personWithdrawalId, string? copeInitials)
	{
		personWithdrawalId.ThrowIfEmpty("personWithdrawalId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Withdrawal Card Application Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonWithdrawalId",
					personWithdrawalId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	/// <summary>
	/// The only person-card method that does not need creator initials. It sends just the PersonId.
	/// </summary>
	public static ReportRequestDto CreateMembershipCardRequest(Guid personId)
	{
		personId.ThrowIfEmpty("personId");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "ZENVETIA Membership Card",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				}
			}
		};
	}

	public static ReportRequestDto CreateRequestForReplacementMembershipCardLetterRequest(Guid personId, string? copeInitials)
	{
		personId.ThrowIfEmpty("personId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Request For Replacement Membership Card Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateReceivedReplacementMembershipCardLetterRequest(Guid personId, string? copeInitials)
	{
		personId.ThrowIfEmpty("personId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Received Replacement Membership Card Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateRequestForReplacementRetiredMembersCardLetterRequest(Guid personId, string? copeInitials)
	{
		personId.ThrowIfEmpty("personId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Request For Replacement Retired Members Card Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateRetiredMembersCardApplicationLetterRequest(Guid personId, string? copeInitials)
	{
		personId.ThrowIfEmpty("personId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Retired Members Card Application Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateRetiredMembersCardLetterRequest(Guid personId, string? copeInitials)
	{
		personId.ThrowIfEmpty("personId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Retired Members Card Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	/// <summary>
	/// includeComplainants is passed as the DisplayComplainants flag, which controls whether
	/// complainants appear in the letter. The withdrawal letter below builds the same parameter set
	/// under a different report name.
	/// </summary>
	public static ReportRequestDto CreateGrievanceLetterRequest(Guid grievanceId, string? copeInitials, bool includeComplainants)
	{
		grievanceId.ThrowIfEmpty("grievanceId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Grievance Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"GrievanceId",
					grievanceId.ToReportFormatString()
				},
				{ "DisplayComplainants", includeComplainants },
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateGrievanceWithdrawalLetterRequest(Guid grievanceId, string? copeInitials, bool includeComplainants)
	{
		grievanceId.ThrowIfEmpty("grievanceId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Grievance Withdrawal Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"GrievanceId",
					grievanceId.ToReportFormatString()
				},
				{ "DisplayComplainants", includeComplainants },
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	/// <summary>
	/// Sets no Parameters at all, so the request carries whatever the DTO's default parameter
	/// collection is.
	/// </summary>
	public static ReportRequestDto CreateDeceasedMembersReportRequest()
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Deceased Members List"
		};
	}

	/// <summary>
	/// Runs no checks. A null copeInitials is stored in the dictionary as a null value, and empty
	/// GUIDs are formatted and sent just like any other id.
	/// </summary>
	public static ReportRequestDto CreateDeathAssessmentLetterRequest(Guid personDeathId, Guid employerId, string? copeInitials)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Death Assessment Due Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonDeathId",
					personDeathId.ToReportFormatString()
				},
				{
					"EmployerId",
					employerId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateReferenceLetterReportRequest(Guid personId, string? copeInitials)
	{
		personId.ThrowIfEmpty("personId");
		ArgumentException.ThrowIfNullOrWhiteSpace(copeInitials, "copeInitials");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Reference Letter",
			Parameters = new Dictionary<string, object>
			{
				{
					"PersonId",
					personId.ToReportFormatString()
				},
				{ "CreatorInitials", copeInitials }
			}
		};
	}

	public static ReportRequestDto CreateDailyDispatchSummaryReportRequest(DateOnly dispatchDate, bool welderOnly)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Daily Dispatch Summary",
			Parameters = new Dictionary<string, object>
			{
				{
					"DispatchDate",
					dispatchDate.ToReportFormatString()
				},
				{ "WelderOnly", welderOnly }
			}
		};
	}

	/// <summary>
	/// The method's bidDate is sent under the parameter name BidForDate.
	/// </summary>
	public static ReportRequestDto CreateDailyPostInListReportRequest(DateOnly bidDate)
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Daily Post In List",
			Parameters = new Dictionary<string, object>
			{
				{
					"BidForDate",
					bidDate.ToReportFormatString()
				}
			}
		};
	}

	/// <summary>
	/// fileStatus defaults to "All" and is sent unchanged as SickStatus. Any other string is passed
	/// through as is.
	/// </summary>
	public static ReportRequestDto CreateSickMembersReportRequest(string fileStatus = "All")
	{
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Sick Members Report",
			Parameters = new Dictionary<string, object> { 
			{
				"SickStatus",
				fileStatus
			} }
		};
	}

	/// <summary>
	/// Both ids go through ThrowIfEmpty, the payment id first. The receipt is marked as a shared
	/// report.
	/// </summary>
	public static ReportRequestDto CreatePaymentReceiptReportRequest(Guid incomingPaymentId, Guid personId)
	{
		incomingPaymentId.ThrowIfEmpty("incomingPaymentId");
		personId.ThrowIfEmpty("personId");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = true,
			ReportName = "Payment Receipt",
			Parameters = new Dictionary<string, object>
			{
				{
					"IncomingPaymentId",
					incomingPaymentId.ToReportFormatString()
				},
				{
					"PersonId",
					personId.ToReportFormatString()
				}
			}
		};
	}

	/// <summary>
	/// The summary and detail batch reports take the same single TransactionBatchId. They differ
	/// only in report name.
	/// </summary>
	public static ReportRequestDto CreateBatchSummaryReportRequest(Guid transactionBatchId)
	{
		transactionBatchId.ThrowIfEmpty("transactionBatchId");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Batch Summary Report",
			Parameters = new Dictionary<string, object>
			{
				{
					"TransactionBatchId",
					transactionBatchId.ToReportFormatString()
				}
			}
		};
	}

	public static ReportRequestDto CreateBatchDetailReportRequest(Guid transactionBatchId)
	{
		transactionBatchId.ThrowIfEmpty("transactionBatchId");
		return new ReportRequestDto
		{
			Format = ReportOutputFormat.Pdf,
			IsSharedReport = false,
			ReportName = "Batch Detail Report",
			Parameters = new Dictionary<string, object>
			{
				{
					"TransactionBatchId",
					transactionBatchId.ToReportFormatString()
				}
			}
		};
	}
}

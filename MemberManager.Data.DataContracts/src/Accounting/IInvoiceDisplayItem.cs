using System;

namespace MemberManager.Data.DataContracts.Accounting;

/// <summary>
/// An interface for a data contract used as a display model when choosing which 
/// invoices should receive the amount paid on a person payment document
/// </summary>
public interface IInvoiceDisplayItem
{
	/// <summary>
	/// A flag indicating whether the invoice has been paid in full
	/// </summary>
	bool IsPaidInFull { get; }

	/// <summary>
	/// The date in which the record was created
	/// </summary>
	DateTimeOffset RecordCreationDate { get; }
}

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MemberManager.Common.Annotations;

namespace MemberManager.Data.DataContracts.Accounting;

/// <summary>
///  A model used to create or update a person payment record
/// </summary>
public class UpdateIncomingPaymentModel
{
    /// <summary>
    ///  A unique identifier for the incoming payment entity typically used when updating or looking up existing entities
    /// </summary>
    [GuidRequired]
    public Guid IncomingPaymentId { get; set; }

	/// <summary>
	/// Any additional notes or comments to include on the transaction header
	/// </summary>
	[StringLength(400)]
	public string? Notes { get; set; }

	/// <summary>
	/// A unique identifier for the transaction batch which the transaction being created must be included in
	/// </summary>
	[GuidRequired]
	public Guid TransactionBatchId { get; set; }

	/// <summary>
	/// The current transaction's detail item records
	/// </summary>
	[MinLength(1)]
	public List<ChargeDto> Charges { get; set; } = new List<ChargeDto>();
}

using System;

namespace MemberManager.Data.DataContracts;

/// <summary>
/// An interface for weld test items
/// </summary>
public interface IWeldTestItemDto
{
    /// <summary>
    /// A unique identifier for the item's record
    /// </summary>
    Guid ItemId { get; }

    /// <summary>
    /// A unique identifier which identifies the parent record which the item is attached to
    /// </summary>
    Guid ParentItemId { get; }
	
    /// <summary>
    /// An integer value indicating that the weld test pertains to Welders or Machine Fixed Operators
    /// </summary>
    int? WeldTestTypeId { get; set; }

    /// <summary>
    /// An integer value representing the weld's progression type lookup ID
    /// </summary>
    int? WeldProgressionTypeId { get; set; }

    /// <summary>
    /// An integer value representing the weld's position type lookup ID
    /// </summary>
    int? WeldPositionTypeId { get; set; }

    /// <summary>
    /// An integer value representing the weld's thickness type lookup ID
    /// </summary>
    int? WeldThicknessTypeId { get; set; }

    /// <summary>
    /// An integer value representing the weld's backing type lookup ID
    /// </summary>
    int? WeldBackingTypeId { get; set; }

    /// <summary>
    /// A field containing any comments or notes describing the weld
    /// </summary>
    string? Comments { get; set; }
}

namespace MemberManager.Common.Enums;

/// <summary>
/// Used when creating employer remittances only, this represents a value typically stored in WCB payroll, which
/// can be used to determine the cheque number on employer remittances.
/// </summary>
public enum JobRequestRateCode
{
    /// <summary>
    /// Rate Code 1 = In Lodge District
    /// </summary>
    Rate1 = 1,
    
    /// <summary>
    /// Rate Code 2 = Out of Lodge District
    /// </summary>
    Rate2 = 2,
    
    /// <summary>
    /// Rate Code 3 = Weekend or Statutory Holiday
    /// </summary>
    Rate3 = 3
}

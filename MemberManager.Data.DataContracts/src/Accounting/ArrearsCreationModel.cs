/*
 * Holds the single input for creating arrears: whether the arrears are scoped to quality control
 * personnel.
 */
namespace MemberManager.Data.DataContracts.Accounting;

public class ArrearsCreationModel
{
    public bool IsQualityControlPersonnelScoped { get; set; }
}

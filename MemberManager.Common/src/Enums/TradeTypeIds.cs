/*
 * Lists trade type identifiers; the single member has value 1.
 */
namespace MemberManager.Common.Enums;

public enum TradeTypeIds
{
    WelderTradeTypeId = 1
}

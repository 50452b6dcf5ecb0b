/*
 * Lists union event types numbered 1 to 4, each with a Display name used as its readable label.
 */
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Common.Enums;

public enum UnionEventTypeIds
{
    [Display(Name = "Union Meeting")]
    UnionMeeting = 1,

    [Display(Name = "Orientation Meeting")]
    OrientationMeeting = 2,

    [Display(Name = "ARIS")]
    Aris = 3,

    [Display(Name = "Worksmart")]
    Worksmart = 4
}

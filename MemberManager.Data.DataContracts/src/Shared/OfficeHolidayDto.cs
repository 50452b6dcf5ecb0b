/*
 * Pairs a holiday's actual date with the date the office observes it. Both dates and a description
 * of up to 100 characters are required.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace MemberManager.Data.DataContracts.Shared;

public class OfficeHolidayDto
{
    public int OfficeHolidayId { get; set; }

    [StringLength(100), Required(AllowEmptyStrings = false)]
    public string? OfficeHolidayDescription { get; set; }

    [Display(Name = "Actual Holiday Date"), Required]
    public DateOnly? ActualHolidayDate { get; set; }

    [Display(Name = "Office Holiday Date"), Required]
    public DateOnly? OfficeHolidayDate { get; set; }
}

/*
 * Flat row describing a person: identity, registration number, field or shop position type and
 * position name, and the notice date, effective date and reason of a previous job request
 * termination, plus a name-hire flag.
 */
namespace MemberManager.Data.DataContracts.OEP
{
    public class RequisitionAvailableRecallListItem
    {
        public Guid PersonId { get; set; }

        public DateOnly? PreviousJobRequestTerminationNoticeDate { get; set; }

        public DateOnly? PreviousJobRequestTerminationEffectiveDate { get; set; }

        public int? FieldPositionTypeId { get; set; }

        public int? ShopPositionTypeId { get; set; }

        public string? PositionName { get; set; }

        public int? PreviousJobRequestJobTerminationReasonTypeId { get; set; }

        public string? PreviousJobRequestJobTerminationReasonTypeName { get; set; }

        public string? FirstName { get; set; }

        public string? LastName { get; set; }

        public string? RegistrationNumber { get; set; }

        /// <summary>
        /// Joins the two name parts with a space and trims the result, so a missing part leaves no
        /// stray space: "Ann" and null give "Ann", and both null give an empty string.
        /// </summary>
        public string FullName => $"{FirstName} {LastName}".Trim();

        public bool IsNameHire { get; set; }
    }
}

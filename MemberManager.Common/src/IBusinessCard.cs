using System;

namespace MemberManager.Common;

public interface IBusinessCard
{
    string FirstName { get; }
    string LastName { get; }
    string EmailAddress { get; }
    
    /// <summary>
    /// Gets the person's preferred name and last name, or simply the First and Last name if Preferred name doesn't exist
    /// </summary>
    string FullName { get; }
    PhoneNumberDto Phone { get; }
}

public interface IPersonBusinessCard : IBusinessCard
{
    /// <summary>
    /// Unlike the base card, identity and registration fields here are settable.
    /// </summary>
    Guid PersonId { get; set; }
    string FirstAndLastName { get; }
    string RegistrationNumber { get; set; }
    string PrimaryTradeClassificationName { get; set; }
}

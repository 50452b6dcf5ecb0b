namespace MemberManager.Common.Accounting;

/// <summary>
/// Represents the aggregate result of completing a credit card payment
/// </summary>
public class CreditCardPaymentResult
{
    /// <summary>
    /// Amount of money submitted. Zero if invalid request
    /// </summary>
    public decimal PaymentAmount { get; set; }
    
    /// <summary>
    /// The receipt number returned
    /// </summary>
    public string ReceiptNumber { get; set; }
    
    /// <summary>
    /// Indicates whether request was successful or not
    /// </summary>
    public bool IsSuccess { get; set; }
    
    /// <summary>
    /// Normally this is populated when failed. If this is a success, usually we don't leave a message unless something like a  'memo' is written in as remittance
    /// </summary>
    public string Message { get; set; }
    
    /// <summary>
    /// The masked credit card number - 12 asterisks followed by final four.
    /// </summary>
    public string CreditCardNumberMasked { get; set; }
}

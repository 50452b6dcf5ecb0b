using System.Collections.Generic;

namespace MemberManager.Data.DataContracts.Shared;

/// <summary>
/// A helper class containing constants for different types of stored document names
/// </summary>
public static class StoredDocumentNameConstants
{
    /// <summary>
    /// A helper class containing constants for different types of known browser file names
    /// </summary>
    public static class BrowserFileNames
    {
        /// <summary>
        ///  The document's data content
        /// </summary>
        public const string DocumentData = nameof(DocumentData);

		/// <summary>
		/// The document pertains to an apprentice's journeyman application
		/// </summary>
		public const string Journeyman = "JourneymanBrowserFile";

        /// <summary>
        /// The document pertains to an apprentice's red seal application
        /// </summary>
        public const string RedSeal = "RedSealBrowserFile";

        /// <summary>
        /// The document pertains to an apprentice's registration form
        /// </summary>
        public const string RegistrationDocument = nameof(RegistrationDocument);

        /// <summary>
        /// The document pertains to an apprentice's withdrawal form
        /// </summary>
        public const string WithdrawalDocument = nameof(WithdrawalDocument);

        /// <summary>
        /// The document pertains to an apprentice's course result document
        /// </summary>
        public const string CourseResultsDocument = nameof(CourseResultsDocument);

        /// <summary>
        /// The document pertains to an apprentice's book allowance form
        /// </summary>
        public const string BookAllowanceDocument = nameof(BookAllowanceDocument);

        /// <summary>
        /// The document pertains to an apprentice's work-related suspension
        /// </summary>
        public const string PersonWorkRelatedSuspensionSuspensionDocument = "SuspensionDocument";

        /// <summary>
        /// The document pertains to an apprentice's work-related suspension
        /// </summary>
        public const string PersonWorkRelatedSuspensionAdditionalDocument = "AdditionalDocument";

        /// <summary>
        /// The document pertains to an apprentice's transfer out notice of transfer letter
        /// </summary>
        public const string PersonTransferOutNoticeOfTransferLetter = "NoticeOfTransferLetter";

        /// <summary>
        /// The document pertains to an apprentice's transfer out transfer letter
        /// </summary>
        public const string PersonTransferOutTransferLetter = "TransferLetter";

        /// <summary>
        /// The document pertains to an apprentice's retirement application letter
        /// </summary>
        public const string PersonRetirementApplicationLetter = "ApplicationLetter";

        /// <summary>
        /// The document pertains to an apprentice's retirement letter
        /// </summary>
        public const string PersonRetirementLetter = "RetirementLetter";

		/// <summary>
		/// The document pertains to a membership review file's membership application letter
		/// </summary>
		public const string MembershipApplication = nameof(MembershipApplication);

		/// <summary>
		/// The document pertains to a membership review file's government-issued photo
		/// </summary>
		public const string GovernmentPhoto = nameof(GovernmentPhoto);

		/// <summary>
		/// The document pertains to a membership review file's proof of residence
		/// </summary>
		public const string ProofOfResidence = nameof(ProofOfResidence);

        /// <summary>
        /// The document is a transfer card imported from another local union
        /// </summary>
        public const string TransferCard = nameof(TransferCard);

		/// <summary>
		/// A list of all possible values
		/// </summary>
		public static readonly List<string> AllValues = new()
        {
		    DocumentData,
            Journeyman,
            RedSeal,
            RegistrationDocument,
            WithdrawalDocument,
            CourseResultsDocument,
            BookAllowanceDocument,
            PersonWorkRelatedSuspensionSuspensionDocument,
            PersonWorkRelatedSuspensionAdditionalDocument,
            PersonTransferOutNoticeOfTransferLetter,
            PersonTransferOutTransferLetter,
            PersonRetirementApplicationLetter,
            PersonRetirementLetter,
            MembershipApplication,
            GovernmentPhoto,
            ProofOfResidence,
            TransferCard,
        };
    }
}

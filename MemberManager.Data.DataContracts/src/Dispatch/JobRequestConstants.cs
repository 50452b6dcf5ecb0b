using System.Collections.Generic;

namespace MemberManager.Data.DataContracts.Dispatch;

/// <summary>
/// Constants for different request action types
/// </summary>
public static class JobRequestConstants
{
	/// <summary>
	/// A helper class containing whether a request is for field or shop work
	/// </summary>
	public static class RequestFieldOrShop
	{
		/// <summary>
		/// The request is for field
		/// </summary>
		public const string Field = nameof(Field);
		
		/// <summary>
		/// The request is for shop
		/// </summary>
		public const string Shop = nameof(Shop);

		/// <summary>
		/// A list of all possible values
		/// </summary>
		public static readonly List<string> AllValues = new ()
		{
			Field,
			Shop
		};
	}
	
    /// <summary>
    /// A helper class containing different types of request shift types
    /// </summary>
    public static class RequestShiftType
    {
        /// <summary>
        /// The request is for day shift
        /// </summary>
        public const string Day = nameof(Day);

        /// <summary>
        /// The request is for night shift
        /// </summary>
        public const string Night = nameof(Night);

        /// <summary>
        /// The request is for split shift
        /// </summary>
        public const string Split = nameof(Split);

        /// <summary>
        /// The request is for swing shift
        /// </summary>
        public const string Swing = nameof(Swing);

        /// <summary>
        /// The request is for weekend shift
        /// </summary>
        public const string Weekend = nameof(Weekend);

		/// <summary>
		/// A list of all possible values
		/// </summary>
		public static readonly List<string> AllValues = new ()
        {
            Day,
            Night,
            Split,
            Swing,
            Weekend
        };
    }

    /// <summary>
    /// A helper class containing different types of request publish actions
    /// </summary>
    public static class RequestPublishActions
    {
        /// <summary>
        /// The request has been made public to at least one hiring hall
        /// </summary>
        public const string Publish = nameof(Publish);

        /// <summary>
        /// The request has not been made public to any hiring hall
        /// </summary>
        public const string Unpublish = nameof(Unpublish);

		/// <summary>
		/// A list of all possible values
		/// </summary>
		public static readonly List<string> AllValues = new ()
        {
            Publish,
            Unpublish
        };
    }
}

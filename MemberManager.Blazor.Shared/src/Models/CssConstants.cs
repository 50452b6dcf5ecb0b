namespace MemberManager.Blazor.Shared.Models
{
    /// <summary>
    /// Defines constant values shared across components.
    /// </summary>
    public static class CssConstants
    {
        /// <summary>
        /// The height to use for grids on dashboard callouts.
        /// </summary>
        public const string CalloutsGridHeight = "70vh";

        /// <summary>
        /// The height to use for grids on sub-tabs on the employer and staff pages.
        /// </summary>
        public const string SubTabGridHeight = "54vh";

        /// <summary>
        /// The height to use for grids on sub-tabs on the employer and staff pages with pagination enabled.
        /// </summary>
        public const string SubTabGridWithPaginationHeight = "48.5vh";

        /// <summary>
        /// The height to use for grids on top-level tabs on the employer and staff pages.
        /// </summary>
        public const string TopLevelGridHeight = "65vh";

        /// <summary>
        /// The height to use for grids on top-level tabs on the employer and staff pages with pagination enabled.
        /// </summary>
        public const string TopLevelGridWithPaginationHeight = "59.5vh";

        /// <summary>
        /// The height to use for expanded mini-result grids.
        /// </summary>
        public const string MiniResultHeight = "30vh";

        /// <summary>
        /// The height to use for the union activity containers on employer commitment type tabs.
        /// </summary>
        public const string UnionActivityContainerHeight = "66vh";
    }
}

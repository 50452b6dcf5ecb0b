/*
 * Holds one search hit: a display title, extra text lines, the kind of record and its id. ToString
 * gives the title.
 */
using Newtonsoft.Json;

namespace MemberManager.Common.Search
{
    public class GlobalSearchResult
    {
        public GlobalSearchResult()
        {
            this.AdditionalResultInformation = new List<string>();
        }

        public string ResultTitle { get; set; }

        public List<string> AdditionalResultInformation { get; set; }

        public GlobalSearchResultType ResultType { get; set; }

        public Guid ResultRecordId { get; set; }

        /// <summary>
        /// The constructor starts the list empty, but the setter can replace it with null, hence
        /// the null check before Any.
        /// </summary>
        [JsonIgnore]
        public bool HasAdditionalResultInformation =>
                AdditionalResultInformation != null && AdditionalResultInformation.Any();

        public override string ToString()
        {
            return ResultTitle;
        }
    }
}

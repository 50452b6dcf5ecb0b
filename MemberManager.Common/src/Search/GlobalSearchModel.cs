/*
 * Carries a global search request: a required, non-empty search term plus four flags, all true by
 * default, that choose which result kinds to include. The computed properties are marked
 * JsonIgnore, so Newtonsoft serialization carries only the term and the flags. Those properties
 * let callers detect a request with every kind switched off and treat an all-digit term as a
 * number.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using MemberManager.Common.Extensions;
using Newtonsoft.Json;

namespace MemberManager.Common.Search
{
    public class GlobalSearchModel
    {
        [Required(AllowEmptyStrings = false)]
        [Display(Name = "Search Term")]
        public string SearchTerm { get; set; }

        public bool IncludePersonResults { get; set; } = true;

        public bool IncludeEmployerResults { get; set; } = true;

        public bool IncludeJobRequestResults { get; set; } = true;

        public bool IncludeGrievanceResults { get; set; } = true;

        /// <summary>
        /// True only when all four flags are false; switching any one of them back on makes this
        /// false.
        /// </summary>
        [JsonIgnore]
        public bool HasNoResultTypesRequested =>
                !IncludePersonResults && !IncludeEmployerResults && !IncludeJobRequestResults &&
                !IncludeGrievanceResults;

        [JsonIgnore]
        public bool IsSearchTermNumeric
        {
            get
            {
                // Every character must pass char.IsDigit, so a term with a space, sign or
                // separator, such as "12 34" or "-5", is not numeric.
                if (!string.IsNullOrWhiteSpace(SearchTerm))
                {
                    return SearchTerm.ToCharArray()
                       .All(char.IsDigit);
                }

                return false;
            }
        }

        [JsonIgnore]
        public long? SearchTermAsNumber
        {
            get
            {
                // A non-numeric term yields null here before any parsing is attempted.
                if (!IsSearchTermNumeric)
                {
                    return null;
                }

                string justDigits = SearchTerm.ToDigitsOnly();
                // A digit string longer than the long range, such as twenty nines, cannot be
                // parsed as a long and yields null.
                return long.TryParse(justDigits, NumberStyles.None, CultureInfo.InvariantCulture, out long number)
                    ? number
                    : null;
            }
        }
    }
}

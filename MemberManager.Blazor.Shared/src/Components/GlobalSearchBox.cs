/*
 * Renders a MudAutocomplete that sends trimmed search terms to the injected global search client
 * and reports the result the user picks. MudAutocomplete calls SearchAsync after its debounce
 * interval; terms shorter than MinimumCharactersRequired return no results without a request. When
 * the user picks an item, MudAutocomplete raises ValueChanged, which runs
 * RaiseResultSelectedAsync. That method passes the result to OnResultSelected and then empties the
 * box through the captured component reference. Items use ItemTemplate when one is supplied,
 * otherwise a default title line plus one line per additional information string.
 */
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Blazor.Shared.Services.Interfaces;
using MemberManager.Common.Extensions;
using MemberManager.Common.Search;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using MudBlazor;

namespace MemberManager.Blazor.Shared.Components
{
    public class GlobalSearchBox : MemberManagerComponentBase
    {
        /// <summary>
        /// Raw SVG path markup passed as the autocomplete's adornment icon.
        /// </summary>
        private const string SearchIcon = "<path d=\"M0 0h24v24H0V0z\" fill=\"none\"/><path d=\"M15.5 14h-.79l-.28-.27c1.2-1.4 1.82-3.31 1.48-5.34-.47-2.78-2.79-5-5.59-5.34-4.23-.52-7.79 3.04-7.27 7.27.34 2.8 2.56 5.12 5.34 5.59 2.03.34 3.94-.28 5.34-1.48l.27.28v.79l4.25 4.25c.41.41 1.08.41 1.49 0 .41-.41.41-1.08 0-1.49L15.5 14zm-6 0C7.01 14 5 11.99 5 9.5S7.01 5 9.5 5 14 7.01 14 9.5 11.99 14 9.5 14z\"/>";

        private string? globalSearchTerm;
        /// <summary>
        /// Assigned by the reference capture during render, so it is only usable after the first
        /// render. ClearSearchBoxAsync depends on it.
        /// </summary>
        private MudAutocomplete<GlobalSearchResult> searchBox = null!;

        [Parameter]
        [EditorRequired]
        public EventCallback<GlobalSearchResult> OnResultSelected { get; set; }

        [Parameter]
        public RenderFragment<GlobalSearchResult>? ItemTemplate { get; set; }

        [Inject]
        public IGlobalSearchClient GlobalSearchClient { get; set; } = null!;

        /// <summary>
        /// Compared against the trimmed length of the term, so with the default of 4, "  abc "
        /// trims to three characters and returns an empty list.
        /// </summary>
        [Parameter]
        public int MinimumCharactersRequired { get; set; } = 4;

        /// <summary>
        /// Sequence numbers are fixed per source position, including inside the nested fragments,
        /// so the renderer can match elements between renders; new entries need their own unused
        /// numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudAutocomplete<GlobalSearchResult>>(0);
            builder.AddComponentParameter(1, "Placeholder", "Search");
            builder.AddComponentParameter(2, "Class", "global-search-bar mx-5");
            builder.AddComponentParameter(3, "InputMode", InputMode.text);
            builder.AddComponentParameter(4, "AdornmentIcon", SearchIcon);
            builder.AddComponentParameter(5, "Variant", Variant.Outlined);
            // At most 30 results are shown; when a search returns more, MudAutocomplete shows the
            // MoreItemsTemplate below.
            builder.AddComponentParameter(6, "MaxItems", (int?)30);
            // Typing waits 200 between keystrokes before SearchFunc runs, which limits calls to
            // the search client while the user is still typing.
            builder.AddComponentParameter(7, "DebounceInterval", 200);
            builder.AddComponentParameter(8, "Clearable", true);
            builder.AddComponentParameter(9, "OnClearButtonClick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearSearchBoxAsync));
            // Selection is handled only through ValueChanged; the component does not bind Value,
            // so it keeps no selected item of its own.
            builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<GlobalSearchResult>(this, RaiseResultSelectedAsync));
            builder.AddComponentParameter(11, "SearchFunc", new Func<string, CancellationToken, Task<IEnumerable<GlobalSearchResult>>>(SearchAsync));
            builder.AddAttribute(12, "ProgressIndicatorInPopoverTemplate", (RenderFragment)(progressBuilder =>
            {
                progressBuilder.OpenComponent<MudStack>(13);
                progressBuilder.AddComponentParameter(14, "Row", true);
                progressBuilder.AddComponentParameter(15, "Class", "my-3");
                progressBuilder.AddComponentParameter(16, "Justify", (Justify?)Justify.Center);
                progressBuilder.AddAttribute(17, "ChildContent", (RenderFragment)(stackBuilder =>
                {
                    stackBuilder.OpenComponent<LoadingIndicator>(18);
                    stackBuilder.AddComponentParameter(19, "UseCircularProgress", true);
                    stackBuilder.AddComponentParameter(20, "IsLoading", true);
                    stackBuilder.AddComponentParameter(21, "LoadingText", "Searching...");
                    stackBuilder.CloseComponent();
                }));
                progressBuilder.CloseComponent();
            }));
            // The fragment receives each result and picks its layout per item. The default layout
            // shows the bold title followed by the type's description in parentheses, for example
            // "Smith (Member)", then one smaller line for each additional information string.
            builder.AddAttribute(22, "ItemTemplate", (RenderFragment<GlobalSearchResult>)(globalSearchResult => itemBuilder =>
            {
                if (ItemTemplate == null)
                {
                    itemBuilder.OpenComponent<MudText>(23);
                    itemBuilder.AddComponentParameter(24, "Typo", Typo.subtitle1);
                    itemBuilder.AddAttribute(25, "ChildContent", (RenderFragment)(titleBuilder =>
                    {
                        titleBuilder.OpenElement(26, "strong");
                        titleBuilder.AddContent(27, globalSearchResult.ResultTitle);
                        titleBuilder.AddContent(28, " (");
                        titleBuilder.AddContent(29, globalSearchResult.ResultType.GetDescriptionOrDisplayName());
                        titleBuilder.AddContent(30, ")");
                        titleBuilder.CloseElement();
                    }));
                    itemBuilder.CloseComponent();

                    foreach (string additionalItem in globalSearchResult.AdditionalResultInformation)
                    {
                        itemBuilder.OpenComponent<MudText>(31);
                        itemBuilder.AddComponentParameter(32, "Typo", Typo.subtitle2);
                        itemBuilder.AddAttribute(33, "ChildContent", (RenderFragment)(textBuilder =>
                        {
                            textBuilder.AddContent(34, additionalItem);
                        }));
                        itemBuilder.CloseComponent();
                    }
                }
                else
                {
                    // A supplied template replaces the whole default layout for that item.
                    itemBuilder.AddContent(35, ItemTemplate(globalSearchResult));
                }
            }));
            builder.AddAttribute(36, "MoreItemsTemplate", (RenderFragment)(moreBuilder =>
            {
                moreBuilder.OpenComponent<MoreItemsMessage>(37);
                moreBuilder.CloseComponent();
            }));
            // Keeps a handle on the rendered autocomplete so ClearSearchBoxAsync can call
            // ClearAsync on it.
            builder.AddComponentReferenceCapture(38, reference => searchBox = (MudAutocomplete<GlobalSearchResult>)reference);
            builder.CloseComponent();
        }

        /// <summary>
        /// Searches the upstream API for the search term.
        /// </summary>
        /// <param name="value">The search term</param>
        /// <param name="cancellationToken">The cancellation token supplied by the autocomplete.</param>
        private async Task<IEnumerable<GlobalSearchResult>> SearchAsync(string? value, CancellationToken cancellationToken)
        {
            globalSearchTerm = value;
            // Whitespace or short terms end here before any request. For example, "ab" returns an
            // empty list and the autocomplete shows no items.
            if (string.IsNullOrWhiteSpace(value) || value.Trim().Length < MinimumCharactersRequired)
            {
                return Enumerable.Empty<GlobalSearchResult>();
            }
            GlobalSearchModel globalSearchModel = new()
            {
                SearchTerm = value.Trim(),
            };
            // The client receives only the trimmed term wrapped in a GlobalSearchModel.
            return await GlobalSearchClient.SearchAsync(globalSearchModel);
        }

        /// <summary>
        /// Raises the result selected event
        /// </summary>
        /// <param name="searchResult">The selected result</param>
        private async Task RaiseResultSelectedAsync(GlobalSearchResult searchResult)
        {
            // Clearing the box sets the value to null, which is not a selection.
            if (searchResult == null)
            {
                return;
            }

            // The parent is notified before the box is cleared. Clearing sets the value to null,
            // which calls this method again and stops at the null check.
            await OnResultSelected.InvokeAsync(searchResult);
            await ClearSearchBoxAsync();
        }

        /// <summary>
        /// Clears the search box
        /// </summary>
        private async Task ClearSearchBoxAsync()
        {
            await searchBox.ClearAsync();
        }
    }
}

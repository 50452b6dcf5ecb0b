/*
 * Renders the member portal's document list for wide screens as one full-width MudBlazor data grid
 * whose rows are grouped by document category. The grid reads documents, IsLoading and
 * documentCategories. None of these are declared here, so they come from
 * MemberPortalDocumentsViewBase, and this class only lays them out. Each group header turns the
 * category id into a name through LookupsExtensions.GetDocumentCategoryName and shows how many
 * documents the group holds. Each row ends with a Download button that links to the document's
 * storage URL.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace MemberManager.MemberPortal.Client.Pages.Documents
{
    /// <summary>
    /// Overrides only rendering; every value it shows is read from members inherited from the base
    /// view.
    /// </summary>
    public class MemberPortalDocumentsDesktopView : MemberPortalDocumentsViewBase
    {
        /// <summary>
        /// The first integer argument of each builder call is a sequence number that Blazor's
        /// diffing uses to match frames between renders. Each must stay a fixed literal that is
        /// unique within this method and rises in source order. Reusing or reordering them can make
        /// the renderer misjudge what changed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // A MudGrid holding a single MudItem with xs 12 makes the data grid span all twelve
            // grid columns at every breakpoint.
            __builder.OpenComponent<global::MudBlazor.MudGrid>(0);
            __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.OpenComponent<global::MudBlazor.MudItem>(2);
                __builder2.AddComponentParameter(3, "xs", 12);
                __builder2.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.OpenComponent<global::MudBlazor.MudDataGrid<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>(5);
                    // Items is bound to the inherited documents collection, so grouping and
                    // sorting work over whatever that collection currently holds.
                    __builder3.AddComponentParameter(6, "Items", documents);
                    __builder3.AddComponentParameter(7, "Dense", true);
                    __builder3.AddComponentParameter(8, "HorizontalScrollbar", false);
                    __builder3.AddComponentParameter(9, "Hover", false);
                    __builder3.AddComponentParameter(10, "Striped", false);
                    __builder3.AddComponentParameter(11, "Bordered", false);
                    // While IsLoading is true the grid shows LoadingContent, the placeholder,
                    // instead of rows. When it is false and documents has no items,
                    // NoRecordsContent is shown.
                    __builder3.AddComponentParameter(12, "Loading", IsLoading);
                    __builder3.AddComponentParameter(13, "Elevation", 6);
                    __builder3.AddComponentParameter(14, "Filterable", false);
                    __builder3.AddComponentParameter(15, "FixedHeader", true);
                    // With FixedHeader, a fixed height keeps the column headers in place while
                    // rows scroll. The height follows the viewport minus 210 pixels, so a 900
                    // pixel tall viewport gives a 690 pixel grid.
                    __builder3.AddComponentParameter(16, "Height", "calc(100vh - 210px)"
                    );
                    // Turns grouping on, with every group expanded at first render. The grouping
                    // key itself is set on the Description column below.
                    __builder3.AddComponentParameter(17, "Groupable", true);
                    __builder3.AddComponentParameter(18, "GroupExpanded", true);
                    __builder3.AddAttribute(19, "LoadingContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MemberManager.Blazor.Shared.Components.DisplayComponents.GridDataLoadingPlaceholder>(20);
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.AddAttribute(21, "NoRecordsContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(22, "\r\n                No documents to display.\r\n            ");
                    }
                    ));
                    // The five col elements map by position to the five columns declared under
                    // Columns. Description takes the remaining width, File Type and File Size get
                    // 100px each, Last Updated gets 200px and the Download column gets 50px.
                    // Adding, removing or reordering a column needs a matching change here.
                    __builder3.AddAttribute(23, "ColGroup", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.AddMarkupContent(24, "<col>\r\n                <col style=\"width: 100px\">\r\n                <col style=\"width: 100px\">\r\n                <col style=\"width: 200px\">\r\n                \r\n                <col style=\"width: 50px\">");
                    }
                    ));
                    __builder3.AddAttribute(25, "Columns", (Microsoft.AspNetCore.Components.RenderFragment)((__builder4) => {
                        __builder4.OpenComponent<global::MudBlazor.PropertyColumn<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, string>>(26);
                        __builder4.AddComponentParameter(27, "Title", "Description"
                        );
                        __builder4.AddComponentParameter(28, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, string>>>(x => x.DocumentDescription
                        ));
                        __builder4.AddComponentParameter(29, "Grouping", true);
                        // Rows are grouped by MemberPortalDocumentCategoryId, boxed as object. The
                        // group template casts that key back to int?, so the id must stay an int
                        // or nullable int for the unboxing to succeed.
                        __builder4.AddComponentParameter(30, "GroupBy", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Func<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, object>>(x => x.MemberPortalDocumentCategoryId
                        ));
                        // Group header: bold text with the category name, then an outlined chip
                        // that counts the group's rows.
                        __builder4.AddAttribute(31, "GroupTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::MudBlazor.GroupDefinition<MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>)((context) => (__builder5) => {
                            __builder5.OpenElement(32, "span");
                            __builder5.AddAttribute(33, "style", "font-weight: bold; font-size: 20px");
                            __builder5.AddMarkupContent(34, "\r\n                            Type: ");
                            // The category id is looked up in the inherited documentCategories
                            // collection to get a display name.
                            __builder5.AddContent(35, global::MemberManager.Blazor.Shared.Extensions.LookupsExtensions.GetDocumentCategoryName(documentCategories, (int?)context.Grouping.Key
                            ));
                            __builder5.AddMarkupContent(36, "\r\n                            ");
                            __builder5.OpenComponent<global::MudBlazor.MudChip<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>(37);
                            __builder5.AddComponentParameter(38, "Variant", global::MudBlazor.Variant.Outlined);
                            __builder5.AddComponentParameter(39, "Color", global::MudBlazor.Color.Primary);
                            __builder5.AddComponentParameter(40, "Size", global::MudBlazor.Size.Medium);
                            __builder5.AddAttribute(41, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                // Count() on the grouping is a LINQ call, which is why System.Linq
                                // is imported. A category with three documents shows "3
                                // Documents".
                                __builder6.AddContent(42, context.Grouping.Count()
                                );
                                __builder6.AddMarkupContent(43, " Documents\r\n                            ");
                            }
                            ));
                            __builder5.CloseComponent();
                            __builder5.CloseElement();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(44, "\r\n                ");
                        __builder4.OpenComponent<global::MudBlazor.PropertyColumn<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, string>>(45);
                        __builder4.AddComponentParameter(46, "Title", "File Type"
                        );
                        __builder4.AddComponentParameter(47, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, string>>>(x => x.DocumentType
                        ));
                        // Grouping is off here so the user cannot regroup by file type and
                        // displace the category grouping.
                        __builder4.AddComponentParameter(48, "Sortable", false);
                        __builder4.AddComponentParameter(49, "Groupable", false);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(50, "\r\n                ");
                        // File Size shows the raw DocumentSizeInBytes value with no unit
                        // conversion, so a 2 MiB file appears as 2097152.
                        __builder4.OpenComponent<global::MudBlazor.PropertyColumn<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, long>>(51);
                        __builder4.AddComponentParameter(52, "Title", "File Size"
                        );
                        __builder4.AddComponentParameter(53, "Property", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, long>>>(x => x.DocumentSizeInBytes
                        ));
                        __builder4.AddComponentParameter(54, "Sortable", false);
                        __builder4.AddComponentParameter(55, "Groupable", false);
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(56, "\r\n                ");
                        __builder4.OpenComponent<global::MudBlazor.TemplateColumn<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>(57);
                        __builder4.AddComponentParameter(58, "Title", "Last Updated"
                        );
                        // Sorting uses UpdatedOn when present and otherwise CreatedOn, which
                        // matches what the cell displays, so a document that was never updated
                        // sorts by its creation time.
                        __builder4.AddComponentParameter(59, "SortBy", (System.Func<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto, object>)(x => x.UpdatedOn ?? x.CreatedOn
                        ));
                        __builder4.AddComponentParameter(60, "Groupable", false);
                        __builder4.AddAttribute(61, "CellTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::MudBlazor.CellContext<MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>)((context) => (__builder5) => {
                            __builder5.OpenComponent<global::MemberManager.Blazor.Shared.Components.DisplayComponents.NullableTextDisplay>(62);
                            // UpdatedOn is formatted as abbreviated month, unpadded day and
                            // four-digit year. When it is null, the ?. operator yields null and
                            // the CreatedOn text passed as NullText is offered instead. Month
                            // names follow the current culture.
                            __builder5.AddComponentParameter(63, "Text", context.Item.UpdatedOn?.ToString("MMM d, yyyy"));
                            __builder5.AddComponentParameter(64, "NullText", context.Item.CreatedOn.ToString("MMM d, yyyy"));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                        __builder4.AddMarkupContent(65, "\r\n                ");
                        // Untitled action column that holds only the per-row Download button.
                        // Sorting and grouping make no sense here, so both are off.
                        __builder4.OpenComponent<global::MudBlazor.TemplateColumn<global::MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>(66);
                        __builder4.AddComponentParameter(67, "Sortable", false);
                        __builder4.AddComponentParameter(68, "Groupable", false);
                        __builder4.AddAttribute(69, "CellTemplate", (Microsoft.AspNetCore.Components.RenderFragment<global::MudBlazor.CellContext<MemberManager.Data.DataContracts.CMS.MemberPortalDocumentDto>>)((context) => (__builder5) => {
                            __builder5.OpenComponent<global::MudBlazor.MudButton>(70);
                            // Href makes the button act as a link to StorageProviderUrl, so the
                            // browser handles the download by navigating to that URL and no
                            // handler in this component runs.
                            __builder5.AddComponentParameter(71, "Href", context.Item.StorageProviderUrl);
                            __builder5.AddComponentParameter(72, "Variant", global::MudBlazor.Variant.Filled);
                            __builder5.AddComponentParameter(73, "Color", global::MudBlazor.Color.Secondary);
                            __builder5.AddComponentParameter(74, "FullWidth", true);
                            __builder5.AddAttribute(75, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder6) => {
                                __builder6.AddMarkupContent(76, "\r\n                            Download\r\n                        ");
                            }
                            ));
                            __builder5.CloseComponent();
                        }
                        ));
                        __builder4.CloseComponent();
                    }
                    ));
                    __builder3.CloseComponent();
                }
                ));
                __builder2.CloseComponent();
            }
            ));
            __builder.CloseComponent();
        }
    }
}

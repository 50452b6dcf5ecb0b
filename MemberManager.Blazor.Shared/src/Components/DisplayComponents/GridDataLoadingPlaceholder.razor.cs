namespace MemberManager.Blazor.Shared.Components.DisplayComponents
{
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using MudBlazor;

    /// <summary>
    /// <c>ComponentBase</c> for placholdering Data
    /// loading using MudBlazor Grid in a MudPaper.
    /// </summary>
    /// <remarks>
    /// This is a good component to use in <c>OnSuccess</c> parameters
    /// of an <c>AlertController</c> to indicate that Grid Data
    /// is Loading since the Grid may take time to load and the
    /// page keeps loading until the Data is Retrieved. This
    /// is of course if the Data Retrieval is done after the 
    /// page is loaded but before Grid is populated..
    /// </remarks>
    public class GridDataLoadingPlaceholder : ComponentBase
    {
        /// <summary>
        /// With md set to 2 on a 12-column grid, 24 skeletons fill 4 rows of 6 on medium screens
        /// and wider.
        /// </summary>
        private const int SkeletonCount = 24;
        private const int SkeletonColumnWidth = 2;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudPaper>(0);
            // Attribute names are plain strings bound to MudPaper parameter names; a typo fails
            // only at render time.
            builder.AddAttribute(1, "Outlined", true);
            builder.AddAttribute(2, "Class", "ma-3 pa-3");
            builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderGrid);
            builder.CloseComponent();
        }

        /// <summary>
        /// Static because the fragments read no instance state, only the constants.
        /// </summary>
        private static void RenderGrid(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudGrid>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)RenderItems);
            builder.CloseComponent();
        }

        private static void RenderItems(RenderTreeBuilder builder)
        {
            // Each pass reuses the same sequence numbers, so the diff matches items by position;
            // keep them constant and don't derive them from i.
            for (int i = 0; i < SkeletonCount; i++)
            {
                builder.OpenComponent<MudItem>(0);
                builder.AddAttribute(1, "md", SkeletonColumnWidth);
                builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderSkeleton);
                builder.CloseComponent();
            }
        }

        private static void RenderSkeleton(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudSkeleton>(0);
            builder.AddAttribute(1, "Animation", Animation.Wave);
            builder.CloseComponent();
        }
    }
}

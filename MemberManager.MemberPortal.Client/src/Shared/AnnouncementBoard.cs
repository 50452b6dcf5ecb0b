/*
 * Renders one elevated expansion panel, open by default, whose header shows a heading with today's
 * date and whose body lists the HTML bodies of announcements passed in by a parent component. The
 * body picks one of three states in order. It shows a loading placeholder while the inherited
 * IsLoading flag is set, a fallback message when the list is empty, and otherwise one text block
 * for each announcement that has a current revision.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MemberManager.Blazor.Shared.Components.DisplayComponents;
using MemberManager.Data.DataContracts.CMS;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using MudBlazor;

namespace MemberManager.MemberPortal.Client.Shared
{
    public class AnnouncementBoard : MemberPortalComponentBase
    {
        /// <summary>
        /// Supplied by the parent component; it defaults to an empty list so that Any() below has a
        /// list to test when the parent passes nothing.
        /// </summary>
        [Parameter]
        public List<MemberPortalAnnouncementListItem> Announcements { get; set; } = new();

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<MudExpansionPanels>(0);
            builder.AddComponentParameter(1, "Elevation", 6);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(panels =>
            {
                panels.OpenComponent<MudExpansionPanel>(3);
                panels.AddComponentParameter(4, "Text", "Announcements");
                panels.AddComponentParameter(5, "Expanded", true);
                panels.AddAttribute(6, "TitleContent", (RenderFragment)(title =>
                {
                    title.OpenComponent<MudText>(7);
                    title.AddComponentParameter(8, "Typo", Typo.h5);
                    title.AddAttribute(9, "ChildContent", (RenderFragment)(text =>
                    {
                        text.AddMarkupContent(10, "Announcements - ");
                        // Formatted on every render from the local clock and the current culture:
                        // full month name, day without a leading zero, and a four-digit year.
                        text.AddContent(11, DateTime.Now.ToString("MMMM d, yyyy"));
                    }));
                    title.CloseComponent();
                }));
                panels.AddAttribute(12, "ChildContent", (RenderFragment)(content =>
                {
                    if (!IsLoading)
                    {
                        // Emptiness is tested before the revision filter is applied. A non-empty
                        // list in which no item has a current revision therefore renders neither
                        // announcements nor the fallback message.
                        if (Announcements.Any())
                        {
                            foreach (var announcement in Announcements.Where(x => x.CurrentRevision != null))
                            {
                                // The same sequence numbers, 13 to 18, are reused on each pass of
                                // the loop, because Blazor numbers frames by source position,
                                // including those produced inside a loop.
                                content.OpenComponent<MudText>(13);
                                content.AddComponentParameter(14, "Typo", Typo.body2);
                                content.AddComponentParameter(15, "Align", Align.Left);
                                content.AddComponentParameter(16, "Class", "pt-2 pb-4");
                                content.AddAttribute(17, "ChildContent", (RenderFragment)(text =>
                                {
                                    // Casting to MarkupString makes Blazor insert the stored body
                                    // as raw HTML instead of encoding it as text.
                                    text.AddContent(18, (MarkupString)announcement.CurrentRevision!.ContentBody!);
                                }));
                                content.CloseComponent();
                            }
                        }
                        else
                        {
                            content.OpenComponent<MudText>(19);
                            content.AddComponentParameter(20, "Typo", Typo.body1);
                            content.AddAttribute(21, "ChildContent", (RenderFragment)(text =>
                            {
                                text.AddMarkupContent(22, "There are no announcements.");
                            }));
                            content.CloseComponent();
                        }
                    }
                    else
                    {
                        content.OpenComponent<GridDataLoadingPlaceholder>(23);
                        content.CloseComponent();
                    }
                }));
                panels.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

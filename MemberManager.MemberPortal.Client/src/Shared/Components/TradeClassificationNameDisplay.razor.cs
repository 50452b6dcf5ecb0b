/*
 * Turns a trade classification id into its display name by searching the supplied classification
 * list each time parameters are set.
 */
using MemberManager.Data.DataContracts.Shared;
using MudBlazor;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;

namespace MemberManager.MemberPortal.Client.Shared.Components
{
    public partial class TradeClassificationNameDisplay : ComponentBase
    {
        [Parameter] public IList<TradeClassificationTypeDto> Classifications { get; set; } = new List<TradeClassificationTypeDto>();
        [Parameter] public int? TradeClassificationTypeId { get; set; }
        [Parameter] public Typo Typo { get; set; }

        private string tradeClassificationName = string.Empty;

        protected override void OnParametersSet()
        {
            // The lookup runs only when there is an id and a non-empty list; otherwise the name
            // keeps its earlier value, which starts empty.
            if (TradeClassificationTypeId.HasValue && Classifications.Any())
            {
                tradeClassificationName = Classifications.FirstOrDefault(t => t.TradeClassificationTypeId == TradeClassificationTypeId)?.TradeClassificationName;
            }
        }
    }
}

/*
 * A concrete TinyMCE configuration that uses the base defaults, one height applied to both height
 * keys, or caller overrides.
 */
using System;
using System.Collections.Generic;

namespace MemberManager.Blazor.Shared.Models.TinyMceConfiguration;

public class TinyMceModalDialogConfiguration : TinyMceEditorConfigurationBase
{
    public TinyMceModalDialogConfiguration()
    {
    }

    public TinyMceModalDialogConfiguration(int minimumHeight) : this()
    {
        // A non-positive height is rejected here with ArgumentException, before SetHeight is
        // reached.
        if (minimumHeight <= 0)
            throw new ArgumentException("Must be greater than 0", nameof(minimumHeight));

        SetHeight(minimumHeight);
    }

    public TinyMceModalDialogConfiguration(Dictionary<string, object> parameters) : base(parameters)
    {
    }
}

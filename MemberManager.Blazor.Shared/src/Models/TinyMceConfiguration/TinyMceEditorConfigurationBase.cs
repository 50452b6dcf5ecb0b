/*
 * Builds the option dictionary passed to a TinyMCE editor, starting from a fixed set of plugins, a
 * toolbar, a menubar and a height of 500. Subclasses can merge caller-supplied entries over these
 * defaults or resize the editor. The script path for the editor is exposed alongside the options.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace MemberManager.Blazor.Shared.Models.TinyMceConfiguration;

public abstract class TinyMceEditorConfigurationBase
{
    private const string MinHeight = "min_height";
    private const string Height = "height";
    private const string Menubar = "menubar";

    private readonly Dictionary<string, object> configuration;

    protected TinyMceEditorConfigurationBase()
    {
        configuration = new Dictionary<string, object>
        {
            {"plugins", "autolink autoresize link lists advlist preview table wordcount searchreplace code"},
            {"link_default_target", "_blank" },
            {
                "toolbar",
                "preview code | undo redo | styles | fontfamily fontsize backcolor forecolor bold italic underline | bullist numlist table | alignleft aligncenter alignright alignjustify"
            },
            { "toolbar_mode", "wrap" },
            { "fullscreen_native", true },
            { MinHeight, 500 },
            { Height, 500 },
            { Menubar, "edit insert view format table tools help" }
        };
    }

    /// <summary>
    /// The default constructor runs first, so each supplied key replaces the matching default or
    /// adds a new key; for example, {height: 300} leaves min_height at 500.
    /// </summary>
    protected TinyMceEditorConfigurationBase(Dictionary<string, object> parameters) : this()
    {
        if (parameters is null)
            throw new ArgumentNullException(nameof(parameters));

        foreach (var keyValue in parameters)
        {
            configuration[keyValue.Key] = keyValue.Value;
        }
    }

    public string ScriptSource => "_content/MemberManager.Blazor.Shared/tinymce/tinymce.min.js";
    
    public Dictionary<string, object> Configuration => configuration;

    public void SetHeight(int height)
    {
        if(height <= 0)
            throw new ArgumentOutOfRangeException(Height, height, "Height must be greater than 0.");

        // Both keys are set together, so SetHeight(300) yields min_height 300 and height 300.
        configuration[MinHeight] = height;
        configuration[Height] = height;
    }
}

/*
 * Declares the one required parameter, the Articles list the component receives.
 */
using System.Collections.Generic;

using Microsoft.AspNetCore.Components;

using Valdevel.CydaZo.Core.Articles;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public partial class ArticleListView
{
    [Parameter, EditorRequired]
    public List<Article> Articles { get; set; } = default!;
}

/*
 * Backs a single article view that receives a required Article and maps each ArticleCategory to a
 * display string from Text.
 */
using Microsoft.AspNetCore.Components;

using Valdevel.CydaZo.Core.Articles;

namespace Valdevel.CydaZo.Blazor.Components.Elements;

public partial class ArticleView
{
    [Parameter, EditorRequired]
    public required Article Article { get; set; }

    [Inject]
    private UiCultureService UiCultureService { get; set; } = default!;

    /// <summary>
    /// Any value outside the three named cases falls back to Text.Unknown, for example an integer
    /// cast to ArticleCategory.
    /// </summary>
    private string GetCategoryLabel(ArticleCategory category) =>
        category switch
        {
            ArticleCategory.Article => Text.ArticleCategoryArticle,
            ArticleCategory.Video => Text.ArticleCategoryVideo,
            ArticleCategory.ReleaseNote => Text.ArticleCategoryReleaseNote,
            _ => Text.Unknown
        };
}

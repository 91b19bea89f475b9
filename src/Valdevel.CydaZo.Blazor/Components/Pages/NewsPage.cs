/*
 * Shows the article service's articles with a picker over three categories. Articles load once in
 * OnInitializedAsync, and a loading skeleton shows until then. Filtering is applied at render time
 * to the full list, so changing the category re-renders without fetching again.
 */
using Valdevel.CydaZo.Blazor.Components.Elements;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Valdevel.CydaZo.Core.Articles;

namespace Valdevel.CydaZo.Blazor.Components.Pages;

/// <summary>
/// The articles from the article service, filtered by one category; no category shows all.
/// </summary>
[Route("/news")]
public class NewsPage : ComponentBase
{
    /// <summary>
    /// News and Guide have the same values as ReleaseNote and Article, so these three values cover
    /// every named member once.
    /// </summary>
    private static readonly ArticleCategory[] Categories = [ArticleCategory.Article, ArticleCategory.Video, ArticleCategory.ReleaseNote];

    [Inject] private IArticleService ArticleService { get; set; } = default!;

    /// <summary>
    /// Starts true so the first render, before the service returns, shows the skeleton.
    /// </summary>
    private bool Loading = true;
    private List<Article> Articles = [];
    private ArticleCategory? SelectedCategory;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "g-page-content");
        builder.OpenElement(2, "h2");
        builder.AddContent(3, Text.NavNews);
        builder.CloseElement();
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "g-row");
        builder.OpenComponent<EnumSelect<ArticleCategory>>(6);
        builder.AddComponentParameter(7, "Values", Categories);
        builder.AddComponentParameter(8, "GetLabel", (Func<ArticleCategory, string>)GetCategoriesLabel);
        builder.AddComponentParameter(9, "SelectedValue", SelectedCategory);
        // The callback only assigns SelectedCategory; an EventCallback bound to this page
        // re-renders it afterwards, which applies the filter again. A null value clears the
        // filter.
        builder.AddComponentParameter(10, "SelectedValueChanged", EventCallback.Factory.Create<ArticleCategory?>(this, category => SelectedCategory = category));
        builder.CloseComponent();
        builder.CloseElement();
        if (Loading)
        {
            builder.OpenComponent<LoadingSkeleton>(11);
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<ArticleListView>(12);
            // With SelectedCategory Video only Video articles pass; with null all pass. An article
            // stored as News has the value ReleaseNote, so it shows under release notes.
            builder.AddComponentParameter(13, "Articles", Articles.Where(article => SelectedCategory is null || article.Category == SelectedCategory).ToList());
            builder.CloseComponent();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// The default arm covers numeric values outside the named members, such as an int cast to the
    /// enum.
    /// </summary>
    private static string GetCategoriesLabel(ArticleCategory category) =>
        category switch
        {
            ArticleCategory.Article => Text.ArticleCategoryArticles,
            ArticleCategory.Video => Text.ArticleCategoryVideos,
            ArticleCategory.ReleaseNote => Text.ArticleCategoryReleaseNotes,
            _ => Text.Unknown
        };

    protected override async Task OnInitializedAsync()
    {
        // If GetArticles throws, Loading stays true and the skeleton remains.
        Articles = await ArticleService.GetArticles();
        Loading = false;
    }
}

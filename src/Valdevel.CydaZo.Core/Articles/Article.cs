namespace Valdevel.CydaZo.Core.Articles;

public record Article
{
    public string Title { get; init; } = string.Empty;
    public ArticleCategory Category { get; init; }
    public string Author { get; init; } = string.Empty;
    public string Summary { get; init; } = string.Empty;
    public DateTime Created { get; init; }
    public string? Url { get; init; }
    public string? ImageUrl { get; init; }
}

/// <summary>
/// News and Guide are the content server's names for release notes and articles.
/// </summary>
public enum ArticleCategory
{
    Article,
    Video,
    ReleaseNote,
    News = ReleaseNote,
    Guide = Article
}

public interface IArticleService
{
    Task<List<Article>> GetArticles();
}

namespace Glad.Api.Models.Pagination
{
    /// <summary>
    /// Holds the namespace that CardViewModel imports; nothing in it is used yet.
    /// </summary>
    static class PaginationNamespace
    {
    }
}

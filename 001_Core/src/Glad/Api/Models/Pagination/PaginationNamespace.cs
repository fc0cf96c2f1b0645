namespace Glad.Api.Models.Pagination
{
    /// <summary>
    /// Holds the namespace that CardViewModel imports; nothing in it is used.
    /// </summary>
    static class PaginationNamespace
    {
    }
}

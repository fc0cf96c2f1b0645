/*
 * Data for one local area: a Guid id, title, alias, and full and thumbnail image URLs.
 */
using System;

namespace Glad.Api.Models
{
    public class LocalArea
    {
        public LocalArea()
        {
        }

        public Guid UUID { get; set; }

        public string Title { get; set; }

        public string Alias { get; set; }

        public string ImageUrl { get; set; }

        public string ThumbnailImageUrl { get; set; }
    }
}

/*
 * Descriptor for the "gallery-view" type, splitting media into photo and video lists, each with
 * its own section title.
 */
using System;
using System.Collections.Generic;

namespace Glad.Api.Models
{
    [View(Type = "gallery-view")]
    public class GalleryViewDescriptor : ViewDescriptor
    {
        public GalleryViewDescriptor()
        {
        }

        public GalleryItems MediaGallery { get; set; }
        public string PhotosTitle { get; set; }
        public string VideosTitle { get; set; }
    }

    public class GalleryItems
    {
        public GalleryItems()
        {
            Photos = new List<Media>();
            Videos = new List<Media>();
        }

        public List<Media> Photos { get; set; }
        public List<Media> Videos { get; set; }

        /// <summary>
        /// True when either list has an item, so 0 photos and 2 videos gives true; both lists must
        /// be non-null.
        /// </summary>
        public bool HasContent()
        {
            return Photos.Count > 0 || Videos.Count > 0;
        }
    }
}

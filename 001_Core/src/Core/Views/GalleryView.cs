namespace Core.Views
{
    /// <summary>
    /// Gallery of photos and videos. It is laid out like the grouped gallery: GalleryViewModel
    /// offers the photos and the videos as two titled groups.
    /// </summary>
    public class GalleryView : GroupGalleryView
    {
        public GalleryView()
        {
        }
    }
}

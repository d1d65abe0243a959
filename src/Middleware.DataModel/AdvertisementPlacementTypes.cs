/*
 * Advertisement placements, numbered from 1, so 0 names none.
 */
namespace Middleware.DataModel
{
    public enum AdvertisementPlacementTypes
    {
        MenuBarImage = 1,
        CarouselImage,
        MarqueeImage,
        CarouselVideo,
        Screensaver
    }
}

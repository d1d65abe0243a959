/*
 * Advertisement placement kinds with explicit values from 1, so the default value 0 names no
 * member.
 */
namespace Middleware.DataModel.DTO
{
    public enum AdvertisementPlacementTypes
    {
        MenuBarImage = 1,
        CarouselImage = 2,
        MarqueeImage = 3,
        CarouselVideo = 4,
        Screensaver = 5,
        MarqueeImageSmall = 6,
        SplitScreenVideoSmall = 7,
        SplitScreenVideoLarge = 8,
    }
}

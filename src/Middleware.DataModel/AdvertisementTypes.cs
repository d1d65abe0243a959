/*
 * Advertisement media kinds: Image is 1, Video 2; 0 names none.
 */
namespace Middleware.DataModel
{
    public enum AdvertisementTypes
    {
        Image = 1,
        Video
    }
}

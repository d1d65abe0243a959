/*
 * Tells image advertisements from video ones; numbering starts at 1, so 0 is undefined.
 */
namespace Middleware.DataModel.DTO
{
    public enum AdvertisementTypes
    {
        Image = 1,
        Video = 2
    }
}

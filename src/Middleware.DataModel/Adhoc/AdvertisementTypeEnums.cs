/*
 * Defines the two advertisement media kinds, Image and Video, with explicit values 1 and 2.
 */
namespace Middleware.DataModel
{
    public enum AdvertisementTypeEnum
    {
        Image = 1,
        Video = 2
    };
}

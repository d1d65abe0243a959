/*
 * Product media kinds. Only the first member has an explicit value, so the rest count up
 * implicitly from 0 to 14, and inserting a member shifts every later value.
 */
namespace Middleware.DataModel.DTO
{
    public enum ProductsDbMediaDataType
    {
        ThumbnailJpg = 0,
        NutritionalLandscape,
        NutritionalPanel,
        NutritionalPortrait,
        XYImages,
        ThreeDModel3DS,
        ThreeDModelXAML,
        ThreeDModelUnity,
        PromotionVideoUnity,
        PromotionVideoStandard,
        Thumbnail,
        IngredientsPanel,
        ThreeDModelFlash,
        ThreeDModelObjects,
        DisplayImage,
    }
}

namespace Middleware.DataModel.DTO {
    /// <summary>
    /// Numbers are set explicitly, so reordering members leaves their values unchanged.
    /// </summary>
    public enum GVDBMediaDataType {
        /// <summary>
        /// Being 0, ThumbnailJpg is the enum's default value.
        /// </summary>
        ThumbnailJpg = 0,
        Thumbnail = 10,
        NutritionalPortrait = 3,
        NutritionalLandscape = 1,
        ThreeDModelObjects = 13,
    }
}

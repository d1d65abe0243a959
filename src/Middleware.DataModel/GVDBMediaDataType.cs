namespace Middleware.DataModel
{
    /// <summary>
    /// Values are explicit, gapped and not in declaration order. Keep each number unchanged when
    /// reordering members.
    /// </summary>
    public enum GVDBMediaDataType
    {
        ThumbnailJpg = 0, // JPEG thumbnail
        
        Thumbnail = 10, // PNG thumbnail
        
        NutritionalPortrait = 3, // 540x960

        NutritionalLandscape = 1, // 960x540
        
        ThreeDModelObjects = 13, // file name + list of materials,obj data
    }
}

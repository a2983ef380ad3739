namespace SCRIBBLELib
{
    /// <summary>
    /// The turns that RotateMultiPage and RotateMultiPageOnly take, one for each of Rotate90,
    /// Rotate180 and Rotate270. The dispatch call passes only the underlying number.
    /// </summary>
    public enum ROTATE_TYPE
    {
        ROTATE_90 = 0,
        ROTATE_180 = 1,
        ROTATE_270 = 2
    }
}

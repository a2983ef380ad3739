namespace SCRIBBLELib
{
    /// <summary>The turns RotateMultiPage and RotateMultiPageOnly take.</summary>
    public enum ROTATE_TYPE
    {
        ROTATE_90 = 0,
        ROTATE_180 = 1,
        ROTATE_270 = 2
    }
}

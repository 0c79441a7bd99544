namespace MES_Wind_prm
{
    /// <summary>
    /// Which grid value PRM_wind reads: a forecast wind component or a climate design wind.
    /// </summary>
    public enum PRMFunctionType
    {
        PRMFunctionVelocityX,
        PRMFunctionVelocityY,
        PRMFunctionClimate5,
        PRMFunctionClimate10,
        PRMFunctionClimate15
    }
}

namespace MES_Wind_prm
{
    /// <summary>
    /// Value type holding one raster cell's width and height, used to normalise offsets during
    /// bilinear interpolation.
    /// </summary>
    public struct PRM_cell_size
    //All cells must be the same size and in the same projection
    //Units are that of the current map projection
    {
        public double width;
        public double height;

        public PRM_cell_size(double wdh, double hgh)
        {
            width =wdh;
            height=hgh;
        }

    }
}

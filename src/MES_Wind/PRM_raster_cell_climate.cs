    /*
     * Pairs a raster cell location with three climate wind values, wind5, wind10 and wind15, as
     * passed to the constructor.
     */
    namespace MES_Wind
{
    public class PRM_raster_cell_climate{
        public double wind5, wind10, wind15;
        public PRM_coordinate coords;

        public PRM_raster_cell_climate(PRM_coordinate coord, double w5, double w10, double w15)
        {
            coords = coord;
            wind5 = w5; wind10 = w10; wind15 = w15;
        }

    }
}   

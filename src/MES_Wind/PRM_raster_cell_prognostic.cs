    /*
     * Pairs a raster cell location with a velocity vector split into X and Y components, as passed
     * to the constructor.
     */
    namespace MES_Wind
{
    public class PRM_raster_cell_prognostic
    {

        public double velocityX, velocityY;
        public PRM_coordinate coords;

        public PRM_raster_cell_prognostic(PRM_coordinate coord, double vX, double vY)
        {
            coords = coord;
            velocityX = vX;
            velocityY = vY;
        }

    }
}

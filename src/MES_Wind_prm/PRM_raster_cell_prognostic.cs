/*
 * One cell of the prognostic grid: its map coordinate and the X and Y components of the wind
 * velocity.
 */
namespace MES_Wind_prm
{
    public class PRM_raster_cell_prognostic
    {
        public double velocityX;
        public double velocityY;
        public PRM_coordinate coords;
        public PRM_raster_cell_prognostic(PRM_coordinate coord, double vX, double vY)
        {
            this.coords=coord;
            this.velocityX=vX;
            this.velocityY=vY;
        }
    }
}

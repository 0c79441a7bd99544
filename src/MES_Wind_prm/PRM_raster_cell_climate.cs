/*
 * One cell of the climate grid: its map coordinate and three reference wind speeds. The line check
 * picks one of them by the line's power class.
 */
namespace MES_Wind_prm
{
    public class PRM_raster_cell_climate
    {
        public double wind5;

        public double wind10;
        public double wind15;
        public PRM_coordinate coords;
        public PRM_raster_cell_climate(PRM_coordinate coord, double w5, double w10, double w15)
        {   
                this.coords=coord;
                this.wind5=w5;
                this.wind10=w10;
                this.wind15=w15;
            
        }
    }

}

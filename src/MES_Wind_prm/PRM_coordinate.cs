namespace MES_Wind_prm
{
    /// <summary>
    /// Reference type, so a coordinate stored in several places is shared and edits through one
    /// holder are seen by all.
    /// </summary>
    public class PRM_coordinate
    //Coordinates are in the current projection defined by the application
    {
        public double X;
        public double Y;

        public PRM_coordinate(double X,double Y)
        {
            this.X=X;
            this.Y=Y;

        }
        public PRM_coordinate(): this(0,0)
        {

        }
    }

}

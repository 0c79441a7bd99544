    /*
     * A mutable planar point; the parameterless constructor places it at the origin (0, 0).
     */
    namespace MES_Wind
{
    public class PRM_coordinate
    {
        public double X;
        public double Y;

        public PRM_coordinate(double X, double Y)
        {
            this.X = X;
            this.Y = Y;
        }

        public PRM_coordinate()
            : this(0, 0)
        {
        }
    }
}

/*
 * A row and column pair addressing a raster cell; the parameterless form gives cell (0,0).
 */
namespace MES_Wind_prm
{
    public class PRM_index
    {
        public int Row;
        public int Col;
        public PRM_index(int Row, int Col)
        {
            this.Row=Row;
            this.Col=Col;
        }
        public PRM_index(): this(0,0)
        {
        }

    }
}

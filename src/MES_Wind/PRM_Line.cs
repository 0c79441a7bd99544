/*
 * Holds one power line as a polyline of coordinates with its identifier, year, height, power and a
 * broken flag that the wind check can set.
 */
using System.Collections.Generic;
namespace MES_Wind{
    class PRM_Line
    {
        public int identifier { get; private set; }
        public List<PRM_coordinate> coords { get; private set; }
        public int year;
        public double height;
        public int power;
        public bool isbroken;

        public PRM_Line(List<PRM_coordinate> coord, int id, int yer, double h, int pw, bool isbrkn)
        {
            coords = coord; identifier = id; year = yer; height = h; power = pw; isbroken = isbrkn;
        }
    }
}

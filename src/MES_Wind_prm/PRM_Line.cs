/*
 * A power line record: a polyline of map coordinates, an identifier, year, height and power, and
 * the ids of its two end stations. isbroken and ison are the flags that PRM_wind's wind and power
 * checks set.
 */
using System.Collections.Generic;


namespace MES_Wind_prm
{
    public class PRM_Line
    {
        public int identifier { get; set; }
        public List<PRM_coordinate> coords { get; set; }
        public int year;
        public double height;
        public int power;
        public int pointFromID;
        public int pointToID;
        public bool isbroken;
        public bool ison;


        /// <summary>
        /// toID comes before fromID in this parameter list.
        /// </summary>
        public PRM_Line(List<PRM_coordinate> coord, int id, int yer,double h, int pw, bool isbrkn, bool ison, int toID, int fromID)
        {
            this.coords=coord;
            this.identifier=id;
            this.year=yer;
            this.height=h;
            this.power=pw;
            this.isbroken=isbrkn;
            this.ison=ison;
            this.pointFromID=fromID;
            this.pointToID = toID;
        }
        

        public PRM_Line()
        {
        }

    }
}

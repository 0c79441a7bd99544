/*
 * A station or pole at one map coordinate, with its name, power, type and flags. linelist stays
 * null until Powerprep fills it with the lines whose end ids match this identifier.
 */
using System.Collections.Generic;

namespace MES_Wind_prm
{
    public class PRM_Station
    {
        public int identifier;
        public PRM_coordinate coords;
        public string name;
        public int power;
        public string type;
        public bool issource;
        public bool ison;
        public List<PRM_Line> linelist;

        public PRM_Station(PRM_coordinate crds, int id, string stname, int stpower, string sttype, bool issource,bool ison)
        {
            this.coords=crds;
            this.identifier=id;
            this.name=stname;
            this.power=stpower;
            this.type=sttype;
            this.issource=issource;
            this.ison = ison;
        }

        public PRM_Station()
        {
        }
    }
}

    /*
     * Holds a station's location next to a private identifier, name and power.
     */
    namespace MES_Wind
   {
       public class PRM_Station{
           private int identifier;
           public PRM_coordinate coords;
           private string name;
           private int power;

       }
}

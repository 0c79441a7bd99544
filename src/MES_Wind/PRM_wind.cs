/*
 * Flags power lines that fail a wind check. Each line's polyline is checked one point pair at a
 * time. A pair at least about twice dist_threshold long is cut into equal pieces, and each piece
 * is checked recursively. A short piece compares a cubic in the speed of the (vc1x, vc1y) vector,
 * weighted by the squared sine of the angle between that vector and the segment, against the same
 * cubic at a climate speed. One failing piece marks the whole line broken.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace MES_Wind
   {
       public struct PRM_cell_size{

        public double width;
        public double height;

       }
    
       class PRM_wind{
        
        List<List<PRM_raster_cell_prognostic>> prognostic_cells; PRM_cell_size prognostic_cellsize;
        List<List<PRM_raster_cell_climate>> climate_cells; PRM_cell_size climate_cellsize;
        List<PRM_Line> powerlines; public double dist_threshold;

        /// <summary>
        /// Sets isbroken on each line that has any failing segment but never clears it, throws only
        /// when powerlines is empty, and returns null.
        /// </summary>
        private List<PRM_Line> brokenPowerLinesAfterCheck(){

            foreach(PRM_Line currentline in powerlines)
            {
                List<PRM_coordinate> points = currentline.coords;
                List<bool> lineIsbroken = new List<bool>();
                // Starting at 1 pairs each point with the one before it, so a line with fewer than
                // two points gets no check.
                for(int i= 1; i < points.Count; i++)
                {
                    // The flag is true only for power strictly between 5 and 330, so 110 gives
                    // true and 330 gives false.
                    bool checkLineIsbroken = linearLineIsBroken(points[i - 1], points[i],
                        currentline.height, currentline.power,
                        currentline.power > 5 && currentline.power < 330);

                    lineIsbroken.Add(checkLineIsbroken);
                }

                foreach(bool linebroken in lineIsbroken)
                {
                    if (linebroken)
                        currentline.isbroken = true;
                }

                

            }

            if(powerlines.Count == 0)
            {
                throw new Exception("shit you trying to feed it is not a simple line");
            }

            return null;
                
        }


        private bool linearLineIsBroken(PRM_coordinate coord1, PRM_coordinate coord2, double heightLine, int powerLine, bool useClimate10)
        {
            double DX = coord2.X - coord1.X;
            double DY = coord2.Y - coord1.Y;

            double length_DxDy = Math.Sqrt(DX * DX + DY * DY);
            double oneSegmentLength = (length_DxDy / dist_threshold);
            int method1iterations = Convert.ToInt32(oneSegmentLength);
            
            // Convert.ToInt32 rounds to nearest, with ties going to even: length 25 with threshold
            // 10 gives 2.5, which rounds to 2, so the pair is split into two 12.5 pieces whose
            // ratio of 1.25 rounds to 1. A zero threshold makes the ratio infinite, and the
            // conversion throws.
            if (method1iterations > 1)
            {

                double modified_dx = (coord2.X - coord1.X) / method1iterations;
                double modified_dy = (coord2.Y - coord1.Y) / method1iterations;

                // Copied so that moving the piece ends never changes the caller's coordinate.
                PRM_coordinate currentCoord1 = new PRM_coordinate(coord1.X, coord1.Y);
                PRM_coordinate currentCoord2 = new PRM_coordinate(coord1.X + modified_dx, coord1.Y + modified_dy);

                for (int i = 0; i < method1iterations; i++)
                {
                    
                    if (i > 0)
                    {
                        currentCoord1.X = currentCoord2.X;
                        currentCoord1.Y = currentCoord2.Y;

                        currentCoord2.X = currentCoord2.X + modified_dx;
                        currentCoord2.Y = currentCoord1.Y + modified_dy;
                    }
                    
                     // The first failing piece ends the search.
                     bool currentIterationResult = (linearLineIsBroken(currentCoord1, currentCoord2, heightLine, powerLine, useClimate10));

                    if (currentIterationResult)
                        return currentIterationResult;
                }

            }

            else
            {
                double vc1x = 0.0; double vc1y = 0.0;
                double climateWindSpeed = 0.0;

                                    double length_vc1vc2 = Math.Sqrt(vc1x * vc1x + vc1y * vc1y);

                double linetoLine = Math.Atan2(coord2.Y - coord1.Y, coord2.X - coord1.X);
                // The squared sine of this angle gives zero load when the vector is parallel to
                // the segment and full load when it crosses it at a right angle.
                double theta = Math.Atan2(vc1y, vc1x) - linetoLine;
                double sintheta = Math.Sin(theta);

                double fc = 1;

                // Speeds under 20 never fail, and no load is computed for them.
                if (length_vc1vc2 < 20) return false;

                double a = -0.00078501;
                double b = 0.13431;
                double c = -2.11112;
                double d = 19.548;

                // Cubic in speed; at a speed of 20 it gives about 24.77.
                double ltq = a * length_vc1vc2 * length_vc1vc2 * length_vc1vc2 +
                    b * length_vc1vc2 * length_vc1vc2 +
                    c * length_vc1vc2 +
                    d;

                double ltc = a * climateWindSpeed * climateWindSpeed * climateWindSpeed +
                    b * climateWindSpeed * climateWindSpeed +
                    c * climateWindSpeed +
                    d;

                double ltq1 = ltq * fc * sintheta * sintheta;
                                    double ltc1 = ltc * fc * 1.0;

                // Fails when the angle-weighted load reaches the climate load; fc is 1, so it
                // scales neither side.
                if (ltq1 >= ltc1)
                    return true;
            }

            return false;
        }

    }
}

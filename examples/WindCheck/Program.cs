/*
 * Builds a three-by-three forecast and climate grid and a chain of four stations joined by three
 * lines. It runs the wind check and then the power check on the same PRM_wind object, and prints
 * the identifiers of the broken lines, the lines without power and the stations without power. The
 * wind check sets isbroken on the shared line objects, and the power check then reads those flags,
 * so the two calls must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MES_Wind_prm;

namespace WindCheck
{
    /// <summary>
    /// Checks a small network against a forecast wind that blows from the west, strongest in the
    /// east, and prints what breaks and what is left without power.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            // A 3x3 north-up grid of 100 x 100 cells, centres at X = 50 + 100*col, Y = 250 - 100*row.
            var wind = new PRM_wind
            {
                prognostic_cells = new List<List<PRM_raster_cell_prognostic>>(),
                prognostic_cellsize = new PRM_cell_size(100, 100),
                prognostic_AffineCoefficients = new double[] { 50, 100, 0, 250, 0, -100 },
                climate_cells = new List<List<PRM_raster_cell_climate>>(),
                climate_cellsize = new PRM_cell_size(100, 100),
                climate_AffineCoefficients = new double[] { 50, 100, 0, 250, 0, -100 },
            };
            // Rows run from north to south and columns from west to east, which matches the affine
            // coefficients: row 0 lies at Y = 250 and column 0 at X = 50.
            for (int row = 0; row < 3; row++)
            {
                var prognosticRow = new List<PRM_raster_cell_prognostic>();
                var climateRow = new List<PRM_raster_cell_climate>();
                for (int col = 0; col < 3; col++)
                {
                    var centre = new PRM_coordinate(50 + 100 * col, 250 - 100 * row);
                    // Only the X component of the forecast varies, giving 25, 35 and 45 from the
                    // west column to the east column; Y is 0 and every row is the same.
                    prognosticRow.Add(new PRM_raster_cell_prognostic(centre, 25 + 10 * col, 0));
                    // Every cell gets the same design winds, 25, 30 and 35, as the 5, 10 and 15
                    // climate values; the tests map a 110 line to the middle value, 30.
                    climateRow.Add(new PRM_raster_cell_climate(centre, 25, 30, 35));
                }
                wind.prognostic_cells.Add(prognosticRow);
                wind.climate_cells.Add(climateRow);
            }

            // Source 1 -line 1- pole 2 -line 2- substation 3 -line 3- substation 4.
            wind.powerstations = new List<PRM_Station>
            {
                new PRM_Station(new PRM_coordinate(50, 250), 1, "Source", 110, "SUBSTATION", true, false),
                new PRM_Station(new PRM_coordinate(250, 250), 2, "Pole", 110, "POLE", false, false),
                new PRM_Station(new PRM_coordinate(250, 50), 3, "East", 110, "SUBSTATION", false, false),
                new PRM_Station(new PRM_coordinate(50, 50), 4, "West", 110, "SUBSTATION", false, false),
            };
            // The constructor takes the "to" station before the "from" station.
            wind.powerlines = new List<PRM_Line>
            {
                new PRM_Line(new List<PRM_coordinate> { new PRM_coordinate(50, 250), new PRM_coordinate(250, 250) }, 1, 1990, 20, 110, false, false, 2, 1),
                new PRM_Line(new List<PRM_coordinate> { new PRM_coordinate(250, 250), new PRM_coordinate(250, 50) }, 2, 1990, 20, 110, false, false, 3, 2),
                new PRM_Line(new List<PRM_coordinate> { new PRM_coordinate(250, 50), new PRM_coordinate(50, 50) }, 3, 1990, 20, 110, false, false, 4, 3),
            };

            List<PRM_Line> broken = wind.brokenPowerLinesAfterCheck();
            // Fills the disabledlines and disabledstations lists that are printed below.
            wind.mainpowercheck();

            // string.Join leaves nothing after the colon when a list is empty.
            Console.WriteLine("Broken lines: " + string.Join(", ", broken.Select(l => l.identifier)));
            Console.WriteLine("Disabled lines: " + string.Join(", ", wind.disabledlines.Select(l => l.identifier)));
            Console.WriteLine("Disabled stations: " + string.Join(", ", wind.disabledstations.Select(s => s.identifier)));
        }
    }
}

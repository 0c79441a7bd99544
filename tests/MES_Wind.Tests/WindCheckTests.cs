/*
 * Tests the wind check on PRM_wind. Each test fills a 3x3 grid with forecast components and design
 * winds, adds short lines, and asserts which lines brokenPowerLinesAfterCheck returns. Together
 * they cover wind direction against line direction, the floor of 20, the power bands, sampling
 * along a line and reading values between cell centres.
 */
using System;
using System.Collections.Generic;
using MES_Wind_prm;
using Xunit;

namespace MES_Wind_prm.Tests
{
    public class WindCheckTests
    {
        // A 3x3 north-up grid of 100 x 100 cells, centres at X = 50 + 100*col, Y = 250 - 100*row.
        static PRM_wind Grid(Func<int, int, double> velocityX, Func<int, int, double> velocityY, double wind5, double wind10, double wind15)
        {
            // powerlines starts empty so that each test can add its own lines, and no stations are
            // needed because only the wind check runs.
            var wind = new PRM_wind
            {
                prognostic_cells = new List<List<PRM_raster_cell_prognostic>>(),
                prognostic_cellsize = new PRM_cell_size(100, 100),
                prognostic_AffineCoefficients = new double[] { 50, 100, 0, 250, 0, -100 },
                climate_cells = new List<List<PRM_raster_cell_climate>>(),
                climate_cellsize = new PRM_cell_size(100, 100),
                climate_AffineCoefficients = new double[] { 50, 100, 0, 250, 0, -100 },
                powerlines = new List<PRM_Line>(),
            };
            for (int row = 0; row < 3; row++)
            {
                var prognosticRow = new List<PRM_raster_cell_prognostic>();
                var climateRow = new List<PRM_raster_cell_climate>();
                for (int col = 0; col < 3; col++)
                {
                    var centre = new PRM_coordinate(50 + 100 * col, 250 - 100 * row);
                    prognosticRow.Add(new PRM_raster_cell_prognostic(centre, velocityX(row, col), velocityY(row, col)));
                    climateRow.Add(new PRM_raster_cell_climate(centre, wind5, wind10, wind15));
                }
                wind.prognostic_cells.Add(prognosticRow);
                wind.climate_cells.Add(climateRow);
            }
            return wind;
        }

        static PRM_Line Line(int id, int power, double x1, double y1, double x2, double y2)
        {
            var coords = new List<PRM_coordinate> { new PRM_coordinate(x1, y1), new PRM_coordinate(x2, y2) };
            // Only the power and the two end points change between tests; every line starts
            // unbroken and has station IDs of 0.
            return new PRM_Line(coords, id, 2000, 20, power, false, false, 0, 0);
        }

        [Fact]
        public void LineAcrossStrongWindBreaksAndLineAlongItStands()
        {
            // An X wind of 40 exceeds the design wind of 30 everywhere; the vertical line faces it
            // and breaks, while the horizontal line lies along it and stands.
            var wind = Grid((r, c) => 40, (r, c) => 0, 30, 30, 30);
            var across = Line(1, 110, 150, 50, 150, 250);
            var along = Line(2, 110, 50, 150, 250, 150);
            wind.powerlines.AddRange(new[] { across, along });

            var broken = wind.brokenPowerLinesAfterCheck();

            Assert.Equal(new[] { across }, broken);
            Assert.True(across.isbroken);
            Assert.False(along.isbroken);
        }

        [Theory]
        [InlineData(19, false)]
        [InlineData(20, true)]
        public void ForecastWindUnderTwentyNeverBreaks(double speed, bool expected)
        {
            // The design wind of 0 lies below what the cubic gives for 19, so only the floor of 20 holds the line.
            var wind = Grid((r, c) => 0, (r, c) => speed, 0, 0, 0);
            // A 20-long east-west line in the centre cell stands across the Y wind.
            wind.powerlines.Add(Line(1, 110, 140, 150, 160, 150));

            Assert.Equal(expected, wind.brokenPowerLinesAfterCheck().Count == 1);
        }

        [Theory]
        [InlineData(5, 5)]
        [InlineData(6, 10)]
        [InlineData(329, 10)]
        [InlineData(330, 15)]
        public void PowerPicksTheClimateColumn(int power, int column)
        {
            // Only the expected column's design wind is below the forecast of 40.
            var wind = Grid((r, c) => 0, (r, c) => 40, column == 5 ? 30 : 50, column == 10 ? 30 : 50, column == 15 ? 30 : 50);
            // The cases sit on each side of the boundaries: 5 against 6, and 329 against 330.
            wind.powerlines.Add(Line(1, power, 140, 150, 160, 150));

            Assert.Single(wind.brokenPowerLinesAfterCheck());
        }

        [Fact]
        public void LongSegmentIsSampledAlongItsLength()
        {
            // Strong wind only in the last column: the segment's midpoint is calm, a point near its far end is not.
            var wind = Grid((r, c) => 0, (r, c) => c == 2 ? 60 : 0, 30, 30, 30);
            wind.dist_threshold = 50;
            wind.powerlines.Add(Line(1, 110, 50, 150, 250, 150));

            Assert.Single(wind.brokenPowerLinesAfterCheck());
        }

        [Theory]
        [InlineData(150, 150, 30, true)]   // centre of cell (1,1): 33
        [InlineData(180, 150, 40, true)]   // towards column 2: 42
        [InlineData(150, 120, 35, false)]  // towards row 2: 33.9
        public void GradientGridIsReadAtTheRightCell(double x, double y, double designWind, bool expected)
        {
            // The Y wind rises by 30 per column and 3 per row, so X = 180 gives 33 + 0.3 × 30 and
            // Y = 120 gives 33 + 0.3 × 3; only the last case falls below its design wind.
            var wind = Grid((r, c) => 0, (r, c) => 3 * (10 * c + r), designWind, designWind, designWind);
            wind.powerlines.Add(Line(1, 110, x - 5, y, x + 5, y));

            Assert.Equal(expected, wind.brokenPowerLinesAfterCheck().Count == 1);
        }
    }
}

/*
 * Estimates which power lines the wind breaks and which stations and lines are then left without
 * power. brokenPowerLinesAfterCheck samples points along every line and bilinearly interpolates
 * wind components and a climate reference speed from two affine-referenced grids. It sets isbroken
 * where the direction-weighted wind reaches the reference. mainpowercheck rebuilds each station's
 * line list, spreads power depth-first from source stations over unbroken lines and fills the two
 * disabled lists. The caller fills the grids, coefficients, cell sizes, lines and stations
 * beforehand. Only the line check sets isbroken here, so calling it before mainpowercheck decides
 * whether breaks cut power.
 */
using MES_Wind_prm;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows.Forms;

namespace MES_Wind_prm
{
    public class PRM_wind
    {
        /// <summary>
        /// Indexed [row][col]. Interpolation needs at least two rows and two columns, and every row
        /// as long as row 0, because column counts are read from row 0 only.
        /// </summary>
        public List<List<PRM_raster_cell_prognostic>> prognostic_cells;
        /// <summary>
        /// Width and height turn map offsets into fractions of a cell. Height is read as a positive
        /// size while Y falls as the row grows (see interpol).
        /// </summary>
        public PRM_cell_size prognostic_cellsize;
        /// <summary>
        /// Six coefficients of X = a0 + a1·col + a2·row, Y = a3 + a4·col + a5·row, which
        /// projectionToCell inverts for this grid.
        /// </summary>
        public double[] prognostic_AffineCoefficients;

        /// <summary>
        /// Indexed and read like the prognostic grid, but with its own coefficients and cell size.
        /// </summary>
        public List<List<PRM_raster_cell_climate>> climate_cells;
        public PRM_cell_size climate_cellsize;
        public double[] climate_AffineCoefficients;

        /// <summary>
        /// Stations and lines are linked only through identifier matching a line's pointFromID or
        /// pointToID.
        /// </summary>
        public List<PRM_Line> powerlines;
        public List<PRM_Station> powerstations;
        /// <summary>
        /// The result lists of the last mainpowercheck, which empties them before it fills them.
        /// </summary>
        public List<PRM_Station> disabledstations = new List<PRM_Station>();

        public List<PRM_Line> disabledlines = new List<PRM_Line>();
        /// <summary>
        /// Sampling spacing in map units: a segment is cut into about length/dist_threshold pieces,
        /// each tested at its midpoint. A zero value makes the count infinite or NaN, and
        /// Convert.ToInt32 then throws OverflowException.
        /// </summary>
        public double dist_threshold = 500;

        public void mainpowercheck()
        {
            disabledstations.Clear();
            disabledlines.Clear();
            // Powerprep has to run before propagation: it switches every line off and every
            // non-source station off, and builds the linelist each station is walked through.
            Powerprep();
            // Lines already switched on from an earlier source are skipped, so a network shared by
            // several sources is walked once.
            foreach (PRM_Station item in powerstations)
            {
                if (item.issource == true)
                {
                    Chekpwpoints(item);
                }
            }
            // Lines still off are either broken or not reachable from any source through unbroken
            // lines.
            foreach (PRM_Line item in powerlines)
            {
                if (item.ison == false)
                {
                    disabledlines.Add(item);
                }
            }
            foreach (PRM_Station item in powerstations)
            {
                // Stations whose type trims and uppercases to POLE are left out even when off.
                // type must not be null, or ToUpperInvariant throws.
                if ((item.ison == false) && (item.type.ToUpperInvariant().Trim() != "POLE"))
                {
                    disabledstations.Add(item);
                }
            }
        }

        /// <summary>
        /// Each unbroken line that is still off is switched on before it is followed. A line is
        /// therefore crossed at most once per check, which stops the recursion from looping on
        /// cycles. linelist must already be set by Powerprep, and recursion depth grows with the
        /// longest chain of stations.
        /// </summary>
        public void Chekpwpoints(PRM_Station sourcepoint)
        {
            if (sourcepoint.ison == false)
            {
                // Nothing changes in this branch. Recursive calls always pass a station just
                // switched on, so only a direct call on a station that is off gets here.
                MessageBox.Show("Checkpwpoints is called from disabled sourcepoint");
            }
            else
            {
                foreach (PRM_Line item in sourcepoint.linelist)
                {
                    if ((item.isbroken == false) && (item.ison == false))
                    {
                        item.ison = true;
                        foreach (PRM_Station item2 in powerstations)
                        {
                            // Picks the stations at either end of the line other than the one
                            // being expanded. If several stations share an end id, all of them are
                            // handled.
                            if ((item2.identifier != sourcepoint.identifier) && ((item2.identifier == item.pointFromID) || (item2.identifier == item.pointToID)))
                            {
                                // The pole rule tests the station being expanded, not the
                                // neighbour. From a non-pole the neighbour is always powered; from
                                // a pole it is powered only if none of its own lines is broken.
                                // Example: pole P feeds station S over an unbroken line, but S has
                                // another broken line, so S stays off.
                                if (sourcepoint.type.Trim().ToUpperInvariant() != "POLE")
                                {
                                        item2.ison = true;
                                        Chekpwpoints(item2);
                                }
                                else
                                {
                                    // Any broken line of item2 blocks it, including lines that do
                                    // not touch the pole.
                                    bool hasBrokenLine = false;
                                    foreach (PRM_Line item3 in item2.linelist)
                                    {
                                        if (item3.isbroken == true)
                                        {
                                            hasBrokenLine = true;
                                        }
                                    }
                                    if (hasBrokenLine == false)
                                    {
                                        item2.ison = true;
                                        Chekpwpoints(item2);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }





        public void Powerprep()
        {
            // Resets ison from issource, then gathers every line that touches this station at
            // either end.
            foreach (PRM_Station item in powerstations)
            {
                if (item.issource == true)
                {
                    item.ison = true;
                }
                else
                {
                    item.ison = false;
                }
                List<PRM_Line> powerlines_temp = new List<PRM_Line>();
                foreach (var item2 in powerlines)
                {
                    // Each station pass resets all lines to off, so with at least one station
                    // every line ends up off. With an empty station list the line flags keep their
                    // old values. Cost grows as stations × lines.
                    item2.ison = false;
                    if ((item2.pointFromID == item.identifier) || item2.pointToID == item.identifier)
                    {
                        powerlines_temp.Add(item2);
                    }
                }
                // A line lands in the linelist of both end stations, which lets propagation cross
                // it from either side.
                item.linelist = powerlines_temp;
            }

        }

        public List<PRM_Line> brokenPowerLinesAfterCheck()
        {
            // isbroken is only ever set to true here, never back to false, so a line flagged by an
            // earlier call stays in the returned list. A line with fewer than two coordinates has
            // no segments and keeps its current flag.
            List<PRM_Line> brokenLines_temp = new List<PRM_Line>();
                                
            
            foreach (PRM_Line item in powerlines)
            {
                List<PRM_coordinate> coords = item.coords;
                List<bool> linelistbool = new List<bool>();
                // Each consecutive coordinate pair is tested as a straight segment, and every
                // segment is evaluated even after one has broken.
                for (int i = 1; i < coords.Count; i++)
                {
                    bool segmentIsBroken = linearLineIsBroken(coords[i - 1], coords[i], item.height, item.power);
                    linelistbool.Add(segmentIsBroken);
                }
                foreach (bool item2 in linelistbool)
                {
                    if (item2 == true)
                    {
                        item.isbroken = true;
                    }
                }
                if (item.isbroken == true)
                {
                    brokenLines_temp.Add(item);

                }
            }
            
            return brokenLines_temp;
        }

        /// <summary>
        /// If true returns true, if false we need to take a weighted avarage of booleans of 6/8/10
        /// </summary>
        /// <param name="coord1"></param>
        /// <param name="coord2"></param>
        /// <param name="heightLine"></param>
        /// <param name="power"></param>
        /// <returns></returns>
        private bool linearLineIsBroken(PRM_coordinate coord1, PRM_coordinate coord2, double heightLine, int power)
        {
            double distance = Math.Sqrt(((coord2.X - coord1.X) * (coord2.X - coord1.X)) + ((coord2.Y - coord1.Y) * (coord2.Y - coord1.Y)));
            double midpoints = distance / dist_threshold;
            // Convert.ToInt32 rounds to nearest with ties to even. With threshold 500, a 1200-long
            // segment gives 2.4 → 2 and a 1250-long one gives 2.5 → 2. Lengths under 750 give m ≤
            // 1 and a single midpoint test.
            int m = Convert.ToInt32(midpoints);
            List<PRM_coordinate> coords = new List<PRM_coordinate>();
            PRM_coordinate temp = new PRM_coordinate();
            if (m > 1)
            {



                // Cuts the segment into m equal steps and samples the midpoint of each. Example:
                // (0,0) to (1200,0) with m = 2 gives step 600 and samples at (300,0) and (900,0).
                double diffX = (coord2.X - coord1.X) / m;
                double diffY = (coord2.Y - coord1.Y) / m;

                PRM_coordinate helpcoord1 = new PRM_coordinate(coord1.X, coord1.Y);
                PRM_coordinate helpcoord2 = new PRM_coordinate(coord1.X + diffX, coord1.Y + diffY);

                for (int i = 0; i < m; i++)
                {
                    temp = new PRM_coordinate();
                    if (i == 0)
                    {
                        temp.X = (helpcoord1.X + helpcoord2.X) / 2;
                        temp.Y = (helpcoord1.Y + helpcoord2.Y) / 2;
                        coords.Add(temp);
                    }
                    else
                    {
                        // helpcoord1 and helpcoord2 are the ends of the current piece; for i > 0
                        // both shift one step forward before the midpoint is taken.
                        helpcoord1.X = helpcoord2.X;
                        helpcoord1.Y = helpcoord2.Y;
                        helpcoord2.X = helpcoord1.X + diffX;
                        helpcoord2.Y = helpcoord1.Y + diffY;

                        temp.X = (helpcoord1.X + helpcoord2.X) / 2;
                        temp.Y = (helpcoord1.Y + helpcoord2.Y) / 2;
                        coords.Add(temp);

                    }

                }


            }
            else
            {
                // One sample at the segment midpoint. This also covers zero-length segments, where
                // the sample is the point itself.
                temp.X = (coord1.X + coord2.X) / 2;
                temp.Y = (coord1.Y + coord2.Y) / 2;
                coords.Add(temp);
            }

            PRMFunctionType functionType;
            // Power picks the reference: 5 or less uses wind5, 6 to 329 uses wind10, and 330 and
            // above uses wind15. Example: power 110 uses wind10.
            if ((power > 5) && (power < 330))
            {
                functionType = PRMFunctionType.PRMFunctionClimate10;
            }
            else if (power <= 5)
            {
                functionType = PRMFunctionType.PRMFunctionClimate5;
            }
            else
            {
                functionType = PRMFunctionType.PRMFunctionClimate15;
            }
            List<bool> tempResultsAtCoords = new List<bool>();

            foreach (PRM_coordinate item in coords)
            {
                bool pointIsBroken = false;
                // Wind components and the reference speed are each interpolated from their own
                // grid at the sample point.
                double actualspeedU = interpol(item, PRMFunctionType.PRMFunctionVelocityX);
                double actualspeedV = interpol(item, PRMFunctionType.PRMFunctionVelocityY);

                double actualspeedWindclimate = interpol(item, functionType);
                double actualspeedWind = Math.Sqrt((actualspeedU * actualspeedU) + (actualspeedV * actualspeedV));
                double diffY = coord2.Y - coord1.Y;
                double diffX = coord2.X - coord1.X;
                double lineAngle = Math.Atan2(diffY, diffX);
                double windAngle = Math.Atan2(actualspeedV, actualspeedU);
                double actualDiffAngle = windAngle - lineAngle;
                // sin² of the angle between wind and line weights the wind. Wind across the line
                // counts fully (sin² = 1), wind along it not at all, and wind from either side
                // counts the same.
                double sinFilter = Math.Sin(actualDiffAngle);
                double CorrectionFactor = 1;

                // Below a measured speed of 20 the point never breaks, whatever the reference.
                if (actualspeedWind < 20)
                {
                    pointIsBroken = false;
                }
                else
                {
                    double a1 = -0.000785010;
                    double b1 = 0.134310000;
                    double c1 = -2.111120;
                    double d1 = 19.548000;

                    // The same cubic is applied to the measured and the reference speed, and the
                    // point breaks when the measured value weighted by sin² reaches the reference
                    // value. With perpendicular wind it breaks exactly when the cubic of the
                    // measured speed is at least that of the reference.
                    double calculatedSpeedWind = (a1 * actualspeedWind * actualspeedWind * actualspeedWind) + (b1 * actualspeedWind * actualspeedWind) + (c1 * actualspeedWind) + d1;
                    double calculatedSpeedWindclimate = (a1 * actualspeedWindclimate * actualspeedWindclimate * actualspeedWindclimate) + (b1 * actualspeedWindclimate * actualspeedWindclimate) + (c1 * actualspeedWindclimate) + d1;
                    double leftsideWind =
                        calculatedSpeedWind * CorrectionFactor * (sinFilter * sinFilter);
                    double rightsideWind = calculatedSpeedWindclimate
                        * CorrectionFactor * 1;
                    if (leftsideWind >= rightsideWind)
                    {
                        pointIsBroken = true;
                    }
                }
                tempResultsAtCoords.Add(pointIsBroken);
            }
            // The segment counts as broken if any sample point is broken.
            bool segmentIsBroken = false;
            foreach (bool item in tempResultsAtCoords)
            {

                if (item == true)
                {
                    segmentIsBroken = true;
                }
            }
            return segmentIsBroken;
        }

        private double[] affineCoefficients(PRMFunctionType functionType)
        {
            // Velocity types read the prognostic grid's coefficients and climate types the climate
            // grid's; any other value gives null.
            switch (functionType)
            {
                case PRMFunctionType.PRMFunctionVelocityX:
                case PRMFunctionType.PRMFunctionVelocityY:
                    return prognostic_AffineCoefficients;

                case PRMFunctionType.PRMFunctionClimate5:
                case PRMFunctionType.PRMFunctionClimate10:
                case PRMFunctionType.PRMFunctionClimate15:
                    return climate_AffineCoefficients;
                default:
                    return null;
            }


        }

        private PRM_index projectionToCell(PRM_coordinate coordinate, PRMFunctionType functionType)
        {

            double[] affineCoefficients_temp = affineCoefficients(functionType);
            double row, col;
            // Inverts X = a0 + a1·col + a2·row, Y = a3 + a4·col + a5·row. Without rotation terms
            // each axis is solved directly. Example: [1000, 10, 0, 5000, 0, -10] and point (1035,
            // 4978) give col 3.5 and row 2.2.
            if ((affineCoefficients_temp[2] == 0) && affineCoefficients_temp[4] == 0)
            {
                col = (coordinate.X - affineCoefficients_temp[0]) / affineCoefficients_temp[1];
                row = (coordinate.Y - affineCoefficients_temp[3]) / affineCoefficients_temp[5];
            }
            else if (affineCoefficients_temp[2] != 0)
            {
                // With a2 ≠ 0, row is eliminated through the X equation and col is solved from Y.
                double denominator = affineCoefficients_temp[5] * affineCoefficients_temp[1] / affineCoefficients_temp[2] - affineCoefficients_temp[4];
                col = (affineCoefficients_temp[3] + affineCoefficients_temp[5] * coordinate.X / affineCoefficients_temp[2] - affineCoefficients_temp[5] * affineCoefficients_temp[0] / affineCoefficients_temp[2] - coordinate.Y) / denominator;
                row = (coordinate.X - affineCoefficients_temp[0] - affineCoefficients_temp[1] * col) / affineCoefficients_temp[2];
            }
            else //if (affineCoefficients_temp[4] != 0, and automatically of the outer if)
            {
                // Here a2 is 0 and a4 ≠ 0: col is eliminated through X and row is solved from Y,
                // so a1 must not be 0.
                double denominator = affineCoefficients_temp[4] * affineCoefficients_temp[2] / affineCoefficients_temp[1] - affineCoefficients_temp[5];
                row = (affineCoefficients_temp[3] +
                    affineCoefficients_temp[4] * coordinate.X / affineCoefficients_temp[1] -
                    affineCoefficients_temp[4] *
                    affineCoefficients_temp[0] / affineCoefficients_temp[1] - coordinate.Y)
                    / denominator;
                col = (coordinate.X - affineCoefficients_temp[2] * row - affineCoefficients_temp[0]) / affineCoefficients_temp[1];
            }
            // Math.Round also rounds ties to even, so the example's col 3.5 becomes 4 and row 2.2
            // becomes 2.
            int irow = (int)Math.Round(row);
            int icol = (int)Math.Round(col);
            // Indices outside the grid fall back to cell (0,0), so points off the grid are
            // interpolated around the corner cell.
            if ((irow >= 0) && (icol >= 0) && (irow < countInList(functionType, true)) && (icol < countInList(functionType, false)))
            {
                return new PRM_index(irow, icol);
            }
            else
                return new PRM_index();
        }


        /// <summary>
        /// Returns the coordinate stored in the cell rather than one computed from the
        /// coefficients.
        /// </summary>
        private PRM_coordinate cellToProjection(PRM_index index, PRMFunctionType functionType)
        {
            switch (functionType)
            {
                case PRMFunctionType.PRMFunctionVelocityX:
                case PRMFunctionType.PRMFunctionVelocityY:
                    return prognostic_cells[index.Row][index.Col].coords;

                case PRMFunctionType.PRMFunctionClimate5:
                case PRMFunctionType.PRMFunctionClimate10:
                case PRMFunctionType.PRMFunctionClimate15:
                    return climate_cells[index.Row][index.Col].coords;
                default:
                    return null;
            }

        }
        private int countInList(PRMFunctionType functionType, bool forRows)
        {
            switch (functionType)
            {
                case PRMFunctionType.PRMFunctionVelocityX:
                case PRMFunctionType.PRMFunctionVelocityY:
                    // The column count is read from row 0, so an empty grid throws here.
                    return forRows ? prognostic_cells.Count : prognostic_cells[0].Count;
                case PRMFunctionType.PRMFunctionClimate5:
                case PRMFunctionType.PRMFunctionClimate10:
                case PRMFunctionType.PRMFunctionClimate15:
                    return forRows ? climate_cells.Count : climate_cells[0].Count;
                default:
                    return 0;
            }
        }
        private double valueForFunction(PRMFunctionType functionType, PRM_index index)
        {
            switch (functionType)
            {
                case PRMFunctionType.PRMFunctionVelocityX:
                    return prognostic_cells[index.Row][index.Col].velocityX;
                case PRMFunctionType.PRMFunctionVelocityY:
                    return prognostic_cells[index.Row][index.Col].velocityY;
                case PRMFunctionType.PRMFunctionClimate5:
                    return climate_cells[index.Row][index.Col].wind5;

                case PRMFunctionType.PRMFunctionClimate10:
                    return climate_cells[index.Row][index.Col].wind10;

                case PRMFunctionType.PRMFunctionClimate15:
                    return climate_cells[index.Row][index.Col].wind15;

                default:
                    return 0;
            }
        }
        private PRM_cell_size cellSizeForFunction(PRMFunctionType functionType)
        {
            switch (functionType)
            {
                case PRMFunctionType.PRMFunctionVelocityX:
                case PRMFunctionType.PRMFunctionVelocityY:
                    return prognostic_cellsize;
                case PRMFunctionType.PRMFunctionClimate5:
                case PRMFunctionType.PRMFunctionClimate10:
                case PRMFunctionType.PRMFunctionClimate15:
                    return climate_cellsize;
                default:
                    // Unlike the other lookups, an unknown type throws here instead of giving 0 or
                    // null.
                    throw new Exception("There is no cell size");
            }
        }



        private double interpol(PRM_coordinate coords, PRMFunctionType functionType)
        {
            // Takes the nearest cell by rounding, then measures the point's offset from that
            // cell's stored coordinate.
            PRM_index dOriginal = projectionToCell(coords, functionType);
            PRM_coordinate ccOriginal = cellToProjection(dOriginal, functionType);
            double dif_x = coords.X - ccOriginal.X;
            double dif_y = coords.Y - ccOriginal.Y;

            int interpolRow;
            // The Y offset chooses the neighbour row (rows run down Y) and the X offset the
            // neighbour column.
            if (dif_y < 0)
            {
                // At the last row, or at row 0 in the other branch, the neighbour lies on the
                // opposite side, so py or px falls outside 0..1 and the blend extrapolates. A grid
                // with one row or one column yields an index of -1 or 1 and throws.
                interpolRow = dOriginal.Row >= (countInList(functionType, true) - 1) ? dOriginal.Row - 1 : dOriginal.Row + 1;
            }
            else
            {
                interpolRow = dOriginal.Row > 0 ? dOriginal.Row - 1 : dOriginal.Row + 1;
            }
            int interpolCol;
            if (dif_x >= 0)
            {
                interpolCol = dOriginal.Col >= (countInList(functionType, false) - 1) ? dOriginal.Col - 1 : dOriginal.Col + 1;
            }
            else
            {
                interpolCol = dOriginal.Col > 0 ? dOriginal.Col - 1 : dOriginal.Col + 1;
            }

            // Ordering the indices makes d11 the lowest row and column of the 2×2 block and d22
            // the highest.
            PRM_index d11 = new PRM_index(Math.Min(interpolRow, dOriginal.Row), Math.Min(interpolCol, dOriginal.Col));
            PRM_index d12 = new PRM_index(Math.Min(interpolRow, dOriginal.Row), Math.Max(interpolCol, dOriginal.Col));
            PRM_index d21 = new PRM_index(Math.Max(interpolRow, dOriginal.Row), Math.Min(interpolCol, dOriginal.Col));
            PRM_index d22 = new PRM_index(Math.Max(interpolRow, dOriginal.Row), Math.Max(interpolCol, dOriginal.Col));

            double f00 = valueForFunction(functionType, d11);
            double f01 = valueForFunction(functionType, d12);
            double f10 = valueForFunction(functionType, d21);
            double f11 = valueForFunction(functionType, d22);

            PRM_coordinate c00 = cellToProjection(d11, functionType);
            double cellseitenlaengex = cellSizeForFunction(functionType).width;
            double cellseitenlaengey = cellSizeForFunction(functionType).height;
            // Fractions are measured from d11's stored coordinate in units of one cell.
            double px = (coords.X - c00.X) / cellseitenlaengex;
            double py = (coords.Y - c00.Y) / cellseitenlaengey;
            px *= 1;
            // py is negated so that moving down in Y, toward higher rows, gives a positive
            // fraction. Example: c00 (0,100), cell 10×10 and point (2.5,97.5) give px 0.25 and py
            // 0.25. With f00=1, f01=3, f10=5 and f11=7 the result is 2.5.
            py *= -1;
            double f0x = (1 - px) * f10 + px * f11;
            double fx0 = (1 - px) * f00 + px * f01;
            // Blends along px between the columns of each row, then along py between the rows;
            // px and py near 0 give back f00.
            double f = (1 - py) * fx0 + py * f0x;
            return f;
        }







    }
}

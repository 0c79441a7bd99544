/*
 * Tests the power check on PRM_wind with lines that have no geometry. Each test builds stations
 * and lines by identifier, runs mainpowercheck once through Network, and asserts ison and the two
 * disabled lists. The cases cover a broken line, a repeated check after a repair, a pole left
 * without power, and the difference between feeding a far station through a pole or through a
 * substation.
 */
using System.Collections.Generic;
using System.Linq;
using MES_Wind_prm;
using Xunit;

namespace MES_Wind_prm.Tests
{
    public class PowerSpreadTests
    {
        static PRM_Station Station(int id, string type, bool issource = false)
        {
            // The position is left at its default because the power check works only from station
            // and line identifiers.
            return new PRM_Station(new PRM_coordinate(), id, "S" + id, 110, type, issource, false);
        }

        static PRM_Line Line(int id, int fromID, int toID, bool broken = false)
        {
            // The arguments are passed as toID and then fromID, which is the order PRM_Line takes
            // them in.
            return new PRM_Line(new List<PRM_coordinate>(), id, 2000, 20, 110, broken, false, toID, fromID);
        }

        static PRM_wind Network(PRM_Station[] stations, PRM_Line[] lines)
        {
            var wind = new PRM_wind { powerstations = stations.ToList(), powerlines = lines.ToList() };
            // Runs one power check before the test reads ison or the disabled lists.
            wind.mainpowercheck();
            return wind;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void BrokenLineLeavesTheFarStationAndItselfWithoutPower(bool broken)
        {
            var b = Station(2, "SUBSTATION");
            var line = Line(1, 1, 2, broken);
            var wind = Network(new[] { Station(1, "SUBSTATION", true), b }, new[] { line });

            Assert.Equal(!broken, b.ison);
            Assert.Equal(broken ? new[] { b } : new PRM_Station[0], wind.disabledstations);
            Assert.Equal(broken ? new[] { line } : new PRM_Line[0], wind.disabledlines);
        }

        [Fact]
        public void ASecondCheckReportsOnlyWhatIsOffNow()
        {
            var line = Line(1, 1, 2, true);
            var wind = Network(new[] { Station(1, "SUBSTATION", true), Station(2, "SUBSTATION") }, new[] { line });
            // The line is repaired on the same object, so the second check must drop what the
            // first one reported.
            line.isbroken = false;
            wind.mainpowercheck();

            Assert.Empty(wind.disabledlines);
            Assert.Empty(wind.disabledstations);
        }

        [Fact]
        public void PoleLeftOffIsNeverReported()
        {
            // The type is written in lower case with a trailing space, and the test still expects
            // the station to be handled as a pole.
            var pole = Station(2, "pole ");
            var wind = Network(new[] { Station(1, "SUBSTATION", true), pole }, new[] { Line(1, 1, 2, true) });

            Assert.False(pole.ison);
            Assert.Empty(wind.disabledstations);
        }

        [Theory]
        [InlineData("POLE", false)]
        [InlineData("SUBSTATION", true)]
        public void FromAPoleAFarStationWithABrokenLineStaysOff(string middleType, bool farOn)
        {
            // Source 1 -line 1- middle 2 -line 2- far 3 -line 3 (broken)- 4
            var far = Station(3, "SUBSTATION");
            var line2 = Line(2, 2, 3);
            var wind = Network(
                new[] { Station(1, "SUBSTATION", true), Station(2, middleType), far, Station(4, "SUBSTATION") },
                new[] { Line(1, 1, 2), line2, Line(3, 3, 4, true) });

            Assert.Equal(farOn, far.ison);
            Assert.Equal(farOn, !wind.disabledstations.Contains(far));
            Assert.True(line2.ison);
        }
    }
}

/*
 * Checks how GpsRecord.parse reads a $GPGGA line: the hemisphere letters set the signs of y and x,
 * lines that are too short or hold a bad number give null, and isValidData tells quality 5 from
 * quality 0 and 6.
 */
using Xunit;

namespace Gps.Tests
{
    public class GpsRecordTests
    {
        [Fact]
        public void SouthAndWestGiveNegativeCoordinates()
        {
            // S and W make the numbers negative, but they stay in their raw degrees-and-minutes
            // form: 2501.5000 S becomes -2501.5, not a decimal degree value.
            GpsRecord record = GpsRecord.parse("$GPGGA,083000.00,2501.5000,S,12131.2000,W,1,08,0.9,45.0,M,46.9,M,,*5D");
            Assert.Equal(-2501.5, record.y);
            Assert.Equal(-12131.2, record.x);
            // ToString writes x first, then y, then the altitude field, so 45.0 prints as 45.
            Assert.Equal("x=-12131.2 y=-2501.5 h=45", record.ToString());
        }

        [Fact]
        public void ShortOrBadLinesGiveNoRecord()
        {
            // This line ends after the 0.9 field, so the altitude field that ToString needs is
            // missing.
            Assert.Null(GpsRecord.parse("$GPGGA,083000.00,2501.5000,N,12131.2000,E,1,08,0.9"));
            // The latitude field holds the letter O where a zero belongs.
            Assert.Null(GpsRecord.parse("$GPGGA,083000.00,25O1.5000,N,12131.2000,E,1,08,0.9,45.0,M,46.9,M,,*5D"));
        }

        [Fact]
        public void QualityOutsideOneToFiveIsNoValidFix()
        {
            Assert.False(GpsRecord.parse("$GPGGA,083000.00,2501.5000,N,12131.2000,E,0,08,0.9,45.0,M,46.9,M,,*5D").isValidData());
            Assert.False(GpsRecord.parse("$GPGGA,083000.00,2501.5000,N,12131.2000,E,6,08,0.9,45.0,M,46.9,M,,*5D").isValidData());
            Assert.True(GpsRecord.parse("$GPGGA,083000.00,2501.5000,N,12131.2000,E,5,08,0.9,45.0,M,46.9,M,,*5D").isValidData());
        }
    }
}

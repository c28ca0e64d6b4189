/*
 * Drives FormApple's rules without a receiver: each test builds a fresh game on a silent Gps,
 * feeds gpsLineHandler GGA sentences made by Fix, and reads private state back by reflection to
 * check when play starts and which apples are eaten.
 */
using System.Reflection;
using Xunit;

namespace Gps.Tests
{
    /// <summary>The game's rules, with the test feeding gpsLineHandler the receiver's lines.</summary>
    public class GameRuleTests
    {
        /// <summary>A receiver that sends nothing, so that the test alone feeds the game.</summary>
        class SilentGps : Gps
        {
            public override void start(string portStr) { }
            public override void stop() { }
        }

        readonly FormApple game = new FormApple();

        public GameRuleTests()
        {
            // newGame picks Program.gps in real mode, so the replacement must be set before it
            // runs.
            Program.gps = new SilentGps();
            game.setMode(FormApple.REAL_MODE);
            game.newGame();
        }

        static string Fix(double x, double y, int quality = 1)
        {
            // x goes in the longitude field and y in the latitude field; quality 0 makes the
            // sentence an invalid fix.
            return string.Format("$GPGGA,083000.00,{0:F4},N,{1:F4},E,{2},08,0.9,45.0,M,46.9,M,,*5D", y, x, quality);
        }

        T Field<T>(string name)
        {
            return (T)typeof(FormApple).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
        }

        [Fact]
        public void OnlyTheFirstValidFixStartsTheGame()
        {
            game.gpsLineHandler("$GPGSV,3,1,11,03,03,111,00,04,15,270,00*74");
            // Neither this satellite line nor the zero-quality fix may start the game, so the
            // centre label keeps its value.
            game.gpsLineHandler(Fix(12131.2, 2501.5, 0));
            Assert.Equal("中心座標：0000.0000 , 0000.0000", game.Controls["labelCenterXY"].Text);

            game.gpsLineHandler(Fix(12131.2, 2501.5));
            Assert.Equal("目前座標：12131.2000 , 2501.5000", game.Controls["labelGpsData"].Text);
            // A second valid fix moves the person but leaves the centre fixed.
            game.gpsLineHandler(Fix(12131.3, 2501.6));
            Assert.Equal("中心座標：12131.2000 , 2501.5000", game.Controls["labelCenterXY"].Text);
        }

        [Fact]
        public void AnAppleWithinOneIconsSpanIsEatenAndOneBeyondItIsNot()
        {
            game.gpsLineHandler(Fix(100, 50));
            ImageObj[] apples = Field<ImageObj[]>("apples");
            bool[] isAppleExist = Field<bool[]>("isAppleExist");
            for (int i = 0; i < apples.Length; i++)
            {
                // Apples sit 0.02 apart, from 99.96 to 100.04. With a form width of 240, span is
                // about 0.0067, so each later fix is near at most one apple.
                apples[i].x = 100 + 0.02 * (i - 2);
                apples[i].y = 50;
                isAppleExist[i] = true;
            }
            // Same formula as isAppleNearPeople, with 0.05 standing for gpsWindow.width.
            double span = 32.0 / game.Bounds.Width * 0.05;

            game.gpsLineHandler(Fix(apples[0].x + 0.9 * span, 50));
            Assert.False(isAppleExist[0]);
            game.gpsLineHandler(Fix(apples[1].x + 1.1 * span, 50));
            Assert.True(isAppleExist[1]);
        }
    }
}

/*
 * Checks the static CRalteZo entry points against known shots: flight results, trajectory, shot
 * analysis, weather and club settings, ball names and the saved file. Each test starts from a new
 * CAccuFlight. The Shot and Analyse helpers wrap the ref-parameter calls.
 */
using System;
using System.IO;
using dalroLin;
using Xunit;

// CRalteZo.AF is shared static state, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CRalteZoTests {
    public CRalteZoTests() {
        // A new AF means weather, club and ball-pointer changes from one test do not reach the
        // next.
        CRalteZo.AF = new CAccuFlight();
        CRalteZo.asStart();
    }

    private static double[] Shot(double BallSpeed, double LaunchAngle, double BackSpin, double SideSpin, double SideAngle, bool Lefty = false) {
        // The eight results follow asGetFlightData's order: carry, offline, total, total offline,
        // roll, max height, flight time and descending angle.
        double[] r = new double[8];
        CRalteZo.ralteZo(BallSpeed, LaunchAngle, BackSpin, SideSpin, SideAngle, Lefty);
        CRalteZo.asGetFlightData(ref r[0], ref r[1], ref r[2], ref r[3], ref r[4], ref r[5], ref r[6], ref r[7]);
        return r;
    }

    // Returns the club speed, given or estimated when ClubSpeed is 0.
    private static double Analyse(double BallSpeed, double SideSpin, double SideAngle, double ClubSpeed, out double pti, out double face, out double path) {
        double le = 0, loft = 0, attack = 0;
        pti = face = path = 0;
        // ClubSpeed is passed by ref, so a non-zero value goes in as given, and the value returned
        // is whatever the analysis left there.
        CRalteZo.asGetShotAnalysis(BallSpeed, 10.9, 2686, SideSpin, SideAngle, ref ClubSpeed, ref pti, ref le, ref loft, ref attack, ref face, ref path, false);
        return ClubSpeed;
    }

    [Fact]
    public void StartSetsDefaults() {
        double a = -1, t = 0, h = 0, b = 0, s = -1, d = -1;
        CRalteZo.asGetWeather(ref a, ref t, ref h, ref b, ref s, ref d);
        Assert.True(CRalteZo.AF.Initialized);
        Assert.False(CRalteZo.AF.FlightValid);
        // The defaults are altitude 0, temperature 70, humidity 20, barometer 29.92 and no wind.
        Assert.Equal(new[] { 0, 70, 20, 29.92, 0, 0 }, new[] { a, t, h, b, s, d });
    }

    [Fact]
    public void FlightDataOfKnownShots() {
        // ralteZo returns 1 for a shot it computed and 0 when there is no ball speed.
        Assert.Equal(1, CRalteZo.ralteZo(167, 10.9, 2686, 0, 0, false));
        double[] r = Shot(167, 10.9, 2686, 0, 0);
        Assert.InRange(r[0], 250, 300);
        Assert.True(r[2] > r[0]);
        // Flight sets the total to carry plus roll.
        Assert.Equal(r[0] + r[4], r[2], 6);
        Assert.InRange(r[5], 29, 35);
        Assert.InRange(r[6], 5, 8);
        Assert.InRange(r[7], 34, 42);
        Assert.InRange(Shot(120, 16.3, 7097, 0, 0)[0], 155, 190);
    }

    [Fact]
    public void NoBallSpeedGivesNoFlight() {
        // A valid shot is run first, so the all-zero check proves that the earlier results are
        // cleared.
        Shot(167, 10.9, 2686, 0, 0);
        Assert.Equal(0, CRalteZo.ralteZo(0, 10.9, 2686, 0, 0, false));
        double[] r = Shot(0, 10.9, 2686, 0, 0);
        Assert.False(CRalteZo.AF.FlightValid);
        Assert.All(r, v => Assert.Equal(0, v));
        Assert.False(CRalteZo.asSaveFlight(Path.GetTempFileName()));
    }

    [Fact]
    public void SideAngleAndSpinSignsAndLefty() {
        // A positive side angle ends right (positive offline), and positive side spin curves left.
        // Lefty negates both, which mirrors the offline values and leaves the carry unchanged.
        Assert.True(Shot(167, 10.9, 2686, 0, 3)[1] > 5);
        Assert.True(Shot(167, 10.9, 2686, 800, 0)[1] < -5);
        double[] right = Shot(167, 10.9, 2686, 800, 3);
        double[] lefty = Shot(167, 10.9, 2686, 800, 3, true);
        Assert.Equal(-right[1], lefty[1], 6);
        Assert.Equal(-right[3], lefty[3], 6);
        Assert.Equal(right[0], lefty[0], 6);
    }

    [Fact]
    public void TrajectoryEndsAtCarry() {
        double[] r = Shot(167, 10.9, 2686, 0, 0);
        double[] dr = new double[1000], ol = new double[1000], alt = new double[1000];
        int n = CRalteZo.asGetTrajectory(ref dr, ref ol, ref alt, 1000);
        Assert.Equal(CRalteZo.AF.LaunchAnalysis.Flight2.TrajDt, n);
        Assert.InRange(n, 500, 1000);
        // Flight scales its last step to reach the ground, so the final point sits at the carry
        // distance with height 0.
        Assert.Equal(r[0], dr[n - 1], 3);
        Assert.Equal(0, alt[n - 1], 3);
        Assert.Equal(r[5], System.Linq.Enumerable.Max(alt), 6);
    }

    [Fact]
    public void ShotAnalysisGivesFiniteNumbers() {
        double clubSpeed = 0, pti = 0, le = 0, loft = 0, attack = 0, face = 0, path = 0;
        Assert.True(CRalteZo.asGetShotAnalysis(167, 10.9, 2686, 300, 1, ref clubSpeed, ref pti, ref le, ref loft, ref attack, ref face, ref path, false));
        foreach (double v in new[] { clubSpeed, pti, le, loft, attack, face, path }) Assert.True(double.IsFinite(v));
        Assert.InRange(clubSpeed, 100, 130);
        // The smash factor is ball speed over club speed.
        Assert.Equal(167 / clubSpeed, pti, 6);
        Assert.InRange(le, 50, 100);
    }

    [Fact]
    public void WeatherSetGetClampsAndAffectsFlight() {
        double carry = Shot(167, 10.9, 2686, 0, 0)[0];
        Assert.True(CRalteZo.asSetWeather(12000, 200, -5, 20, 200, 90));
        double a = 0, t = 0, h = 0, b = 0, s = 0, d = 0;
        CRalteZo.asGetWeather(ref a, ref t, ref h, ref b, ref s, ref d);
        // The readback shows clamping: 12000 becomes 10000, 200 becomes 130, -5 becomes 0, 20
        // becomes 25 and a speed of 200 becomes 150. The direction 90 is kept.
        Assert.Equal(new double[] { 10000, 130, 0, 25, 150, 90 }, new[] { a, t, h, b, s, d });

        // Higher altitude lowers the pressure and so the air density used for drag, which
        // lengthens the carry.
        CRalteZo.asSetWeather(5000, 70, 20, 29.92, 0, 0);
        Assert.True(Shot(167, 10.9, 2686, 0, 0)[0] > carry + 10);
        CRalteZo.asSetWeather(0, 70, 20, 29.92, 20, 180);
        Assert.True(Shot(167, 10.9, 2686, 0, 0)[0] < carry - 10);
        // Flight1 also gets the new weather, not only Flight2.
        CRalteZo.AF.LaunchAnalysis.Flight1.Flight(167, 10.9, 2686, 0, 0, false);
        Assert.True(CRalteZo.AF.LaunchAnalysis.Flight1.GetCarry() < carry - 10);
    }

    [Fact]
    public void ClubSetGetChangesClubSpeed() {
        double cm = 0, cl = 0;
        double before = Analyse(150, 0, 0, 0, out _, out _, out _);
        Assert.True(CRalteZo.asSetClub(300, 12));
        CRalteZo.asGetClub(ref cm, ref cl);
        Assert.Equal(300, cm);
        Assert.Equal(12, cl);
        Assert.True(Analyse(150, 0, 0, 0, out _, out _, out _) < before);
    }

    [Fact]
    public void VersionAndUpdateParameters() {
        Assert.Equal("Flight v0.0.0.000", CRalteZo.asGetVersion());
        double carry = Shot(167, 10.9, 2686, 0, 0)[0];
        // Air density is only recomputed in GetFlightParameters, so setting the field alone leaves
        // the carry unchanged until asUpdateParameters runs.
        CRalteZo.AF.LaunchAnalysis.Flight2.Weather.Altitude = 5000;
        Assert.Equal(carry, Shot(167, 10.9, 2686, 0, 0)[0], 6);
        Assert.True(CRalteZo.asUpdateParameters());
        Assert.True(Shot(167, 10.9, 2686, 0, 0)[0] > carry + 10);
    }

    [Fact]
    public void TestEntries() {
        Assert.Equal(8, CRalteZo.asTestEntry1(7));
        Assert.Equal(70, CRalteZo.asTestEntry2());
        Assert.True(CRalteZo.asTest(1));
    }

    [Fact]
    public void BallNamesInOrderThenEmpty() {
        // GetNextBall gives the names in order and then a first character of '\0'. After
        // ResetBallPtr, a 6-character buffer receives just the first six characters, with no
        // terminator.
        CBallData balls = CRalteZo.AF.BallData;
        char[] name = new char[40];
        string[] names = { "Normal Trajectory Golf Ball", "High Trajectory Golf Ball", "Low Trajectory Golf Ball", "Range Golf Ball" };
        foreach (string n in names) {
            balls.GetNextBall(name);
            Assert.Equal(n, new string(name, 0, Array.IndexOf(name, '\0')));
        }
        balls.GetNextBall(name);
        Assert.Equal('\0', name[0]);
        balls.ResetBallPtr();
        char[] small = new char[6];
        balls.GetNextBall(small);
        Assert.Equal("Normal", new string(small));
    }

    [Fact]
    public void SaveFlightWritesDataAndTrajectory() {
        double[] r = Shot(167, 10.9, 2686, 0, 0);
        string file = Path.GetTempFileName();
        Assert.True(CRalteZo.asSaveFlight(file));
        string[] lines = File.ReadAllLines(file);
        File.Delete(file);
        // The file holds one result line, which starts with the carry, followed by one line per
        // trajectory point, the last of which ends at the carry.
        Assert.Equal(CRalteZo.AF.LaunchAnalysis.Flight2.TrajDt + 1, lines.Length);
        Assert.Equal(r[0], double.Parse(lines[0].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 6);
        Assert.Equal(r[0], double.Parse(lines[^1].Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture), 3);
    }

    [Fact]
    public void SmashFactorBounds() {
        // With a ball speed of 150, a club speed of 100 gives 1.5, while the ratios 3 and 37.5
        // come back as 0.
        Analyse(150, 0, 0, 100, out double pti, out _, out _);
        Assert.Equal(1.5, pti, 6);
        Analyse(150, 0, 0, 50, out pti, out _, out _);
        Assert.Equal(0, pti);
        Analyse(150, 0, 0, 4, out pti, out _, out _);
        Assert.Equal(0, pti);
    }

    [Theory]
    [InlineData(2.0, -200, 2, 2)]
    [InlineData(1.9, 199, 0, 0)]
    [InlineData(-2.0, 200, -2, -2)]
    public void FaceAndPathBands(double SideAngle, double SideSpin, double path, double face) {
        // Side angle 2 with spin -200 gives path and face 2. Side angle 1.9 with spin 199 gives 0,
        // and side angle -2 with spin 200 gives -2.
        Analyse(150, SideSpin, SideAngle, 100, out _, out double f, out double p);
        Assert.Equal(path, p);
        Assert.Equal(face, f);
    }
}

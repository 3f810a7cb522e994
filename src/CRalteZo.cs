/*
 * Exposes a static entry-point layer over one shared CAccuFlight held in AF. A caller runs asStart
 * to apply defaults once, then ralteZo computes a flight and records its success in FlightValid.
 * The getters read carry, totals and trajectory back from that same Flight2 state.
 * asGetShotAnalysis passes launch values through the club model and then the launch analysis to
 * derive club speed and indices. Weather is clamped and written to both Flight1 and Flight2, but
 * read back from Flight1 only.
 */
using System;
using dalroLin.Source;

namespace dalroLin {
    public static class CRalteZo {
        /// <summary>
        /// Every entry point reads or writes this single instance, so values such as FlightValid,
        /// TestVar, club and weather settings carry over from one call to the next.
        /// </summary>
        public static CAccuFlight AF = new CAccuFlight();

        /// <summary>
        /// Because Defaults sets Initialized, repeated calls do not reset club or weather settings
        /// made after the first call.
        /// </summary>
        public static void asStart() {
            if( !AF.Initialized ) {
                AF.Defaults();
            }
        }

        /// <summary>
        /// Stores a and returns a+1; asTestEntry2 then returns the stored value times 10, so 4
        /// gives 5 here and 40 there.
        /// </summary>
        public static int asTestEntry1(int a) {
            AF.TestVar = a;
            return AF.TestVar + 1;
        }

        public static int asTestEntry2() {
            return AF.TestVar * 10;
        }

        /// <summary>
        /// The bool from Flight2.Flight is kept in FlightValid so asGetFlightData and asSaveFlight
        /// can later tell whether the stored results came from a successful flight.
        /// </summary>
        public static int ralteZo(double BallSpeed, double LaunchAngle, double BackSpin, double SideSpin, double SideAngle, bool Lefty) {
            AF.FlightValid = AF.LaunchAnalysis.Flight2.Flight(BallSpeed, LaunchAngle, BackSpin, SideSpin, SideAngle, Lefty);
            return AF.FlightValid ? 1 : 0;
        }

        public static string asGetVersion() {
            return AF.LaunchAnalysis.Flight2.Version();
        }

        /// <summary>
        /// Returns true whatever GetFlightParameters does.
        /// </summary>
        public static bool asUpdateParameters() {
            AF.LaunchAnalysis.Flight2.GetFlightParameters();
            return true;
        }

        /// <summary>
        /// Copies whatever Flight2 last computed, even after a failed flight; the return value,
        /// FlightValid, tells the caller whether those numbers belong to a successful flight.
        /// </summary>
        public static bool asGetFlightData(
            ref double dr,
            ref double ol,
            ref double tdr,
            ref double tol,
            ref double roll,
            ref double alt,
            ref double t,
            ref double da
            ) {
            dr = AF.LaunchAnalysis.Flight2.GetCarry();
            ol = AF.LaunchAnalysis.Flight2.GetCarryOffline();
            tdr = AF.LaunchAnalysis.Flight2.GetTotal();
            tol= AF.LaunchAnalysis.Flight2.GetTotalOffline();
            alt = AF.LaunchAnalysis.Flight2.GetMaxHeight();
            t = AF.LaunchAnalysis.Flight2.GetFlightTime();
            da = AF.LaunchAnalysis.Flight2.GetDescendingAngle();
            roll = AF.LaunchAnalysis.Flight2.GetRoll();
            return AF.FlightValid;
        }

        public static bool asGetShotAnalysis(
            double BallSpeed,
            double LaunchAngle,
            double BackSpin,
            double SideSpin,
            double SideAngle,
            ref double ClubSpeed,
            ref double pti,
            ref double le,
            ref double EffectiveLoft,
            ref double AngleOfAttack,
            ref double AngleOfFace,
            ref double AngleOfPath,
            bool Lefty
            )
        {
            // NaN inputs become 0.0 before reaching the club model.
            if( double.IsNaN(BallSpeed) ) BallSpeed = 0.0;
            if( double.IsNaN(LaunchAngle) ) LaunchAngle = 0.0;
            if( double.IsNaN(BackSpin) ) BackSpin = 0.0;
            if( double.IsNaN(SideSpin) )  SideSpin = 0.0;
            if( double.IsNaN(SideAngle) ) SideAngle = 0.0;

            // The club model takes side angle before the two spins, an order that differs from
            // this method's own parameter list.
            AF.ClubModel.CalculateCollision(BallSpeed, LaunchAngle, SideAngle, BackSpin, SideSpin);            
            // A ClubSpeed of zero or below asks for the model's SpeedMPH; a positive caller value
            // is kept and used as is.
            if( ClubSpeed <= 0 ) {
                ClubSpeed = AF.ClubModel.SpeedMPH;
            }

            // Must follow the ClubSpeed choice above, since the settled club speed is an input to
            // the performance index.
            AF.LaunchAnalysis.SetPerformanceIndex(BallSpeed, LaunchAngle, SideAngle, BackSpin, SideSpin, ClubSpeed, Lefty);
            pti = AF.LaunchAnalysis.GetPTI();
            le = AF.LaunchAnalysis.GetLE();
            EffectiveLoft = AF.ClubModel.GetEffectiveLoft();
            AngleOfAttack = AF.ClubModel.GetAngleOfAttack();
            AngleOfFace = AF.ClubModel.GetAngleOfFace();
            AngleOfPath = AF.ClubModel.GetAngleOfPath();
            return true;
        }

        public static int asGetTrajectory(
            ref double[] dr,
            ref double[] ol,
            ref double[] alt,
            int n
            ) {
            // Copies no more than n points and no more than TrajDt, so each array must hold at
            // least the smaller of the two; each value is divided by 3.0.
            for(int i=0; (i < AF.LaunchAnalysis.Flight2.TrajDt) && (i<n); ++i) {
                dr[i] = AF.LaunchAnalysis.Flight2.TrajDownRange[i] / 3.0;
                ol[i] = AF.LaunchAnalysis.Flight2.TrajOffLine[i] / 3.0;
                alt[i] = AF.LaunchAnalysis.Flight2.TrajHeight[i] / 3.0;
            }
            // Returns TrajDt even when it exceeds n, so a TrajDt of 500 with n 200 fills 200
            // entries and returns 500, letting the caller detect truncation.
            return AF.LaunchAnalysis.Flight2.TrajDt;
        }

        public static bool asGetWeather(
            ref double a,
            ref double t,
            ref double h,
            ref double b,
            ref double s,
            ref double d
            ) {
            // Only Flight1 is read; after asSetWeather both flight objects hold the same values.
            a = AF.LaunchAnalysis.Flight1.Weather.Altitude;
            t = AF.LaunchAnalysis.Flight1.Weather.Temperature;
            h = AF.LaunchAnalysis.Flight1.Weather.Humidity;
            b = AF.LaunchAnalysis.Flight1.Weather.Barometer;
            s = AF.LaunchAnalysis.Flight1.Weather.WindSpeed;
            d = AF.LaunchAnalysis.Flight1.Weather.WindDirection;

            return true;
        }

        public static bool asSetWeather(
            double a,
            double t,
            double h,
            double b,
            double s,
            double d
            ) { 
            // Each value is clamped to a fixed range, so a temperature of 150 becomes 130; wind
            // speed may be negative down to -150, and wind direction d is passed on unchecked.
            if( a > 10000.0  ) a = 10000.0;
            if( a < 0.0 ) a = 0.0;
            if( t > 130.0 ) t = 130.0;
            if( t < -40.0 ) t = -40.0;
            if( h > 100.0 ) h = 100.0;
            if( h < 0.0 ) h = 0.0;
            if( b>33.0 ) b = 33.0;
            if( b<25.0 ) b = 25.0;
            if( s>150.0 ) s = 150.0;
            if( s<-150.0  ) s = -150.0;

            AF.LaunchAnalysis.Flight1.SetWeather(a, t, h, b, s, d);
            AF.LaunchAnalysis.Flight2.SetWeather(a, t, h, b, s, d);
            return true;
        }

        public static bool asGetClub(ref double cm, ref double cl) {
            cm = AF.ClubModel.massClubg;
            cl = AF.ClubModel.loftClub;
            return true;
        }

        /// <summary>
        /// Values are stored without any range check.
        /// </summary>
        public static bool asSetClub(double cm, double cl) {
            AF.ClubModel.massClubg = cm;
            AF.ClubModel.loftClub = cl;
            return true;
        }

        /// <summary>
        /// Ignores v and returns true.
        /// </summary>
        public static bool asTest(double v) { return true; }

      /// <summary>
      /// Writes nothing and returns false when the last flight failed; File.WriteAllLines replaces
      /// any existing file and lets I/O exceptions propagate.
      /// </summary>
      public static bool asSaveFlight(string fname) {
         if( !AF.FlightValid ) return false;
         double dr = 0, ol = 0, tdr = 0, tol = 0, roll = 0, alt = 0, t = 0, da = 0;
         asGetFlightData(ref dr, ref ol, ref tdr, ref tol, ref roll, ref alt, ref t, ref da);
         // The arrays are sized to TrajDt, so asGetTrajectory fills every entry.
         int n = AF.LaunchAnalysis.Flight2.TrajDt;
         double[] x = new double[n], y = new double[n], z = new double[n];
         asGetTrajectory(ref x, ref y, ref z, n);
         // The flight data as asGetFlightData gives it, then one line per trajectory point in yards
         var lines = new System.Collections.Generic.List<string>();
         // Invariant formatting keeps '.' as the decimal point whatever the current culture.
         lines.Add(FormattableString.Invariant($"{dr} {ol} {tdr} {tol} {roll} {alt} {t} {da}"));
         for(int i=0; i<n; ++i) {
            lines.Add(FormattableString.Invariant($"{x[i]} {y[i]} {z[i]}"));
         }
         System.IO.File.WriteAllLines(fname, lines);
         return true;
      }
     	
   }
}

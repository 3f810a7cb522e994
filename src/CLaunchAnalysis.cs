namespace dalroLin {
    public class CLaunchAnalysis {
        public string STATUSVECTORINI_PATH;
        public string VECTORINI_PATH;
        public CFlightModel Flight1;
        public CFlightModel Flight2;
        public double FlightAngle;
        
        // Computed results
        private double LE, PTI;

        public CLaunchAnalysis() {
            Flight1 = new CFlightModel();
            Flight2 = new CFlightModel();

            Defaults();
        }

        public void Defaults() {
            LE = 0;
            PTI = 0;
            Flight1.Defaults();
            Flight2.Defaults();
        }

        public string GetVersion() {
            return "Analysis v0.0.0.000";
        }

        // SetPerformanceIndex computes the PTI and LE values of the shot,
        // which can be read with GetPTI and GetLE. The returned index is always 0.
        public double SetPerformanceIndex(double BallSpeed, double LaunchAngle, double SideAngle, double BackSpin, double SideSpin, double ClubSpeed, bool Lefty) {
            PTI = ComputePTI(BallSpeed, ClubSpeed);
            LE = ComputeLE(BallSpeed, LaunchAngle, BackSpin, SideSpin, SideAngle, Lefty);

            return 0.0;
        }

        public double GetPerformanceIndex() {
            return 0.0;
        }

        public string GetPerformanceLabel() {
            return "";
        }

        public double GetLE() {
            return LE;
        }

        public double GetPTI() {
            return PTI;
        }

        public double GetFlightAngle() {
            return FlightAngle;
        }

        private double ComputePTI(double BallSpeed, double ClubSpeed) {
            double PTI;

            // Speeds under 5 are treated as no shot and give 0.
            if ( (ClubSpeed < 5) | (BallSpeed < 5) ) return 0;

            // Smash factor; for example ball 150 and club 100 give 1.5.
            PTI = BallSpeed / ClubSpeed;
            // Not physically possible
            if (PTI < 0) PTI = 0;
            // Unrealistic
            if (PTI > 2.5) PTI = 0;

            return PTI;
        }

        private double ComputeLE(double BallSpeed, double LaunchAngle, double BackSpin, double SideSpin, double SideAngle, bool Lefty) {
            // Flight1 is reused by OptimizeDistance, so its results afterwards are from the last
            // trial, not from this shot.
            Flight1.Flight(BallSpeed, LaunchAngle, BackSpin, SideSpin, SideAngle, Lefty);
            double TotalDist1 = Flight1.GetCarry();
            // Offline distance as a percentage of carry; a zero carry gives infinity or NaN.
            double carryOffline = System.Math.Abs(100 * Flight1.GetCarryOffline() / Flight1.GetCarry());

            double optLaunchAngle = LaunchAngle, optBackSpin = BackSpin;
            double TotalDist2;

            // Optimize launch angle, backspin to hit maximum distance based on current ball speed and side spin
            TotalDist2 = OptimizeDistance(BallSpeed, LaunchAngle, BackSpin, SideSpin, SideAngle, ref optLaunchAngle, ref optBackSpin, Lefty);

            // The search only reports better carries, but this keeps LE at or below 100 before the
            // offline penalty.
            if (TotalDist2 < TotalDist1) TotalDist2 = TotalDist1;

            double LE = 0;

            // Carries of 10 or less leave LE at 0; for example 180 of 200 with 5% offline gives
            // 85.
            if (TotalDist2 > 10)
                LE = TotalDist1 / TotalDist2 * 100 - carryOffline;


            // Calculate launch efficiency
            // What percentage of the max launch were off to the left/right
            if (LE < 5) LE = 0;
            // Values below 5 or above 100 are reported as 0, not clamped.
            if (LE > 100) LE = 0;

            return LE;
        }

        private double OptimizeDistance(double BallSpeed, double LaunchAngle, double BackSpin, double SideSpin, double SideAngle, ref double optLaunchAngle, ref double optBackSpin, bool Lefty) {
            double a, b;

            // Integer truncation, plus 1 degree; for example 12.7 gives 13. The value of b is
            // unused since the loop resets it.
            a = (int)LaunchAngle * 2 / 2.0 + 1;
            b = (int)(BackSpin / 100)*100;

            // Get this length value...
            Flight1.Flight(BallSpeed, LaunchAngle, BackSpin, SideSpin, SideAngle, Lefty);
            double TotalDist2 = Flight1.GetCarry();

            // Set the boundaries of the launch angle change that we are going to be looking at
            double c = a - 10, d = a + 15;
            double dA = 1, dB = 300;
            double launchMetric;

            if (c < 10) c = 10;
            if (d > 60) d = 60;

            launchMetric = TotalDist2;

            // Optmizing distance
            for (a = c; a < d; a += dA) {
                // Backspin is tried from 1500 to 4800 rpm in 300 rpm steps, keeping side spin and
                // side angle fixed.
                for (b = 1500; b < 5000; b += dB) {
                    Flight1.Flight(BallSpeed, a, b, SideSpin, SideAngle, Lefty);

                    // Strictly greater, so the measured shot wins ties and the ref outputs stay at
                    // their inputs when nothing beats it.
                    if (Flight1.GetCarry() > launchMetric) {
                        launchMetric = Flight1.GetCarry();
                        optLaunchAngle = a;
                        optBackSpin = b;
                    }
                }
            }

            return launchMetric;
        }
    }
}

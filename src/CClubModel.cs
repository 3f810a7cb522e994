namespace dalroLin {
    /// <summary>
    /// Club collision model; CalculateCollision fills the speed and angle fields read by the
    /// getters.
    /// </summary>
    public class CClubModel {
        public const double PI = 3.14159265358979;
        public string STATUSVECTORINI_PATH;
        public string VECTORINI_PATH;
        public double SpeedFPS;
        public double SpeedMPH;
        public double EffectiveLoft;
        public double AngleOfAttack;
        public double AngleOfFace;
        public double AngleOfPath;

        public bool WarnInvalidLoft;
        public bool WarnInvalidMass;

        public double ballSize;
        public double ballWeight;

        public double massClubg;
        public double loftClub;

        public CClubModel() {
            Defaults();
        }

        public void Defaults() {
            this.ballSize = 1.68;
            this.ballWeight = 1.62;

            // Club mass in grams and loft in degrees; mass is converted to slugs in
            // CalculateCollision.
            this.massClubg = 200;
            this.loftClub = 10.0;

            WarnInvalidLoft = WarnInvalidMass = false;

            GetClubParameters();

        }

        // Input data:
        // --ballSpeed, in MPH
        // --launchAngle, in deg
        // --sideAngle, in deg
        // --backSpin, in rpm
        // --sideSpin, in rpm
        public void CalculateCollision(double BallSpeed, double LaunchAngle, double SideAngle, double BackSpin, double SideSpin) {
            // Convert from mph to ft/s
            BallSpeed = BallSpeed * 5280.0 / 3600.0;

            // == INITIALIZE VARIABLES
            SpeedFPS = 0; SpeedMPH = 0; EffectiveLoft = 0; AngleOfAttack = 0; AngleOfFace = 0;

            // == DECLARE VARIABLES
            double vf, wf, gamma;

            // == PARAMETERS

            // Club
            // convert gram to slugs
            double mu = massClubg / 28.349 / 16 / CWeather.g;

            // Ball data
            double ballR = (ballSize / 2) / 12 ;
            // Given in oz convert it to slugs
            double massBall = (ballWeight / 16) / CWeather.g;

            // Moment of Inertia of ball (with respect to the center of gravity)
            double momentBall = 0.4 * massBall * ballR * ballR;

            // Coeffiecient of friction between club & ball
            double eF = 1 - 0.0011 * BallSpeed * 3600 / 5280;


            // Given in rpm, convert to rads/sec
            double backSpinRadS = BackSpin * ((2 * PI) / 60); // = SpinRad;

            // This is the initial guess: f = 0,    w1

            wf = backSpinRadS * momentBall / ballR;


            // Prepare vertical velocity final
            vf = System.Math.Sqrt(massBall * BallSpeed * (massBall * BallSpeed) - wf * wf);

            // The loft follows from the ratio of the tangential impulse wf to the normal impulse
            // vf, scaled by the restitution term (1 + eF) and the effective masses; vf becomes NaN
            // when wf exceeds the ball's momentum.
            EffectiveLoft = (1 + eF) * wf * (1.0 / mu + 1.0 / massBall + ballR * ballR / momentBall);
            EffectiveLoft /= vf * (1.0 / mu + 1.0 / massBall);

            EffectiveLoft = System.Math.Atan(EffectiveLoft) * 180 / PI;
            // == SPEED OF THE BALL AFTER THE COLLISION ==
            SpeedFPS = (wf * (1.0 / mu + 1.0 / massBall + ballR * ballR / momentBall) / System.Math.Sin(EffectiveLoft / 180 * PI));
            // convert ft/s to miles/hr
            SpeedMPH = SpeedFPS * 3600.0 / 5280.0;
            // Angle between the impulse vector and its normal part, in degrees; with wf = 0 it is
            // 0.
            gamma = (System.Math.Atan2(wf, vf)) * (180 / PI);

            // Measured in degrees
            AngleOfAttack = LaunchAngle + gamma - loftClub;

            /*----- calculate for side spin and side angle -----*/
            // Given in rpm, convert to rads/sec

            double sideSpin = SideSpin * ((2 * PI) / 60); // = SpinRad;
            // Reuses the backspin relation for the horizontal plane, so the side results depend on
            // the same ball constants and eF.
            wf = sideSpin * momentBall / ballR;
            vf = System.Math.Sqrt(massBall * BallSpeed * (massBall * BallSpeed) - wf * wf);

            // Adding gamma to compensate for wf

            gamma = (System.Math.Atan2(wf, vf)) * (180 / PI);

            AngleOfFace = (1 + eF) * wf * (1.0 / mu + 1.0 / massBall + ballR * ballR / momentBall);
            AngleOfFace /= vf * (1.0 / mu + 1.0 / massBall);
            AngleOfFace = System.Math.Atan(AngleOfFace) * (180 / PI);

            // Sign flipped so that face angle has the opposite sign to the side spin impulse.
            AngleOfFace *= -1;

            // Path is derived from face and side angle, then its sign is forced to follow
            // SideAngle; a zero SideAngle leaves the computed sign.
            AngleOfPath = AngleOfFace - SideAngle - gamma;

            if (SideAngle < 0)
                AngleOfPath = -1.0 * System.Math.Abs(AngleOfPath);
            if (SideAngle > 0)
                AngleOfPath = System.Math.Abs(AngleOfPath);

            double eloft;

            // Second estimate of attack angle using the computed loft instead of the fixed
            // loftClub; a gap above 2.5 degrees replaces the first estimate and sets the warning,
            // which is never cleared here.
            eloft = LaunchAngle + gamma - EffectiveLoft;

            // Redefine AoA when new effective loft calculation differs 
            if (System.Math.Abs(eloft - AngleOfAttack) > 2.5) {
                AngleOfAttack = eloft;
                WarnInvalidLoft = true;
            }


            // Tuning face and path angles
            AngleOfPath = AngleOfFace = 0;

            // Band edges: SideAngle of exactly 2.0 or -2.0 falls in the outer bands, so the three
            // blocks cover every finite value without overlap.
            if (SideAngle >= 2.0) {
                AngleOfPath = 2.0;
                // Spin of exactly 200 or -200 counts as curved; for example SideSpin -250 gives a
                // face of 2.
                if (SideSpin <= -200.0) { AngleOfFace = 2.0; }
                if (SideSpin > -200.0 && SideSpin < 200.0) { AngleOfFace = 0.0; }
                if (SideSpin >= 200.0) { AngleOfFace = -2.0; }
            }
            if (SideAngle <= -2.0) {
                AngleOfPath = -2.0;
                if (SideSpin <= -200.0) { AngleOfFace = 2.0; }
                if (SideSpin > -200.0 && SideSpin < 200.0) { AngleOfFace = 0.0; }
                if (SideSpin >= 200.0) { AngleOfFace = -2.0; }
            }
            if (SideAngle > -2.0 && SideAngle < 2.0) {
                AngleOfPath = 0.0;
                if (SideAngle > -2.0 && SideAngle < 2.0 && SideSpin <= -200.0) { AngleOfFace = 2.0; }
                if (SideSpin > -200.0 && SideSpin < 200.0) { AngleOfFace = 0.0; }
                if (SideAngle > -2.0 && SideAngle < 2.0 && SideSpin >= 200.0) { AngleOfFace = -2.0; }
            }

        }

        public void GetClubParameters() {
        }
        public double GetEffectiveLoft() {
            return EffectiveLoft;
        }
        public double GetAngleOfAttack() {
            return AngleOfAttack;
        }
        public double GetAngleOfFace() {
            return AngleOfFace;
        }
        public double GetAngleOfPath() {
            return AngleOfPath;
        }
    }
}

using System;

namespace dalroLin {
    /// <summary>
    /// Ball flight model; Flight integrates a shot under Weather and keeps the results and the
    /// trajectory read by the getters.
    /// </summary>
    public class CFlightModel {
        // Trajectory points, one per time step of DT seconds
        public const int TRAJ_MAX = 3000;
        public const double DT = 0.01;

        public CWeather Weather;
        public int TrajDt;
        public double[] TrajDownRange = new double[TRAJ_MAX];
        public double[] TrajOffLine = new double[TRAJ_MAX];
        public double[] TrajHeight = new double[TRAJ_MAX];

        // Air density, ball radius, area and mass in slugs and ft
        private double rho, ballR, area, massBall;

        // Results in yards, seconds and degrees
        private double Carry, CarryOffline, Total, TotalOffline, Roll, MaxHeight, FlightTime, DescendingAngle;

        public CFlightModel() {
            Defaults();
        }

        public void Defaults() {
            // A new CWeather holds the default weather and no wind.
            Weather = new CWeather();
            Carry = CarryOffline = Total = TotalOffline = Roll = MaxHeight = FlightTime = DescendingAngle = 0;
            TrajDt = 0;

            GetFlightParameters();
        }

        public string Version() {
            return "Flight v0.0.0.000";
        }

        public void SetWeather(double a, double t, double h, double b, double s, double d) {
            Weather.SetWeather(a, t, h, b, s, d);
            GetFlightParameters();
        }

        public void GetFlightParameters() {
            // Barometer in inHg at sea level, brought to the altitude in ft, in Pa
            double p = Weather.Barometer * 3386.39 * Math.Pow(1 - 6.8754e-6 * Weather.Altitude, 5.2559);
            double tc = (Weather.Temperature - 32) * 5 / 9;
            // Water vapour partial pressure from the saturation pressure, in Pa
            double pv = Weather.Humidity / 100 * 610.78 * Math.Pow(10, 7.5 * tc / (tc + 237.3));
            // Dry air plus vapour in kg/m3, converted to slug/ft3
            rho = ((p - pv) / 287.058 + pv / 461.495) / (tc + 273.15) * 0.00194032;

            // Ball 1.68 in, 1.62 oz
            ballR = (1.68 / 2) / 12;
            area = CWeather.PI * ballR * ballR;
            massBall = (1.62 / 16) / CWeather.g;
        }

        // Input data:
        // --BallSpeed, in MPH
        // --LaunchAngle, in deg
        // --BackSpin, SideSpin in rpm; positive side spin curves the ball left
        // --SideAngle, in deg; positive starts right of the target
        // Returns false, with every result zero, when there is no ball speed.
        public bool Flight(double BallSpeed, double LaunchAngle, double BackSpin, double SideSpin, double SideAngle, bool Lefty) {
            Carry = CarryOffline = Total = TotalOffline = Roll = MaxHeight = FlightTime = DescendingAngle = 0;
            TrajDt = 0;
            if (BallSpeed <= 0) return false;

            if (Lefty) {
                SideAngle = -SideAngle;
                SideSpin = -SideSpin;
            }

            // Position in ft and velocity in ft/s: x down range, y up, z offline to the right
            double v = BallSpeed * 5280.0 / 3600.0;
            double la = LaunchAngle * CWeather.PI / 180, sa = SideAngle * CWeather.PI / 180;
            double x = 0, y = 0, z = 0, t = 0;
            double vx = v * Math.Cos(la) * Math.Cos(sa), vy = v * Math.Sin(la), vz = v * Math.Cos(la) * Math.Sin(sa);
            // Spin in rad/s: side spin about the vertical axis, back spin about the offline axis
            double wy0 = SideSpin * 2 * CWeather.PI / 60, wz0 = BackSpin * 2 * CWeather.PI / 60;
            double k = 0.5 * rho * area / massBall;
            bool down = false;

            TrajDownRange[0] = TrajOffLine[0] = TrajHeight[0] = 0;
            TrajDt = 1;
            while (!down && TrajDt < TRAJ_MAX) {
                double ux = vx - Weather.Wind.i, uy = vy - Weather.Wind.j, uz = vz - Weather.Wind.k;
                double u = Math.Sqrt(ux * ux + uy * uy + uz * uz);
                double wy = wy0 * Math.Exp(-t / 25), wz = wz0 * Math.Exp(-t / 25);
                double w = Math.Sqrt(wy * wy + wz * wz);
                double S = Math.Min(ballR * w / u, 0.3);
                double Cd = 0.22 + 0.2 * ballR * w / u, Cl = 1.99 * S - 3.25 * S * S;
                // Drag against u; lift along w^ x u^, so the cross product is scaled by 1 / (w u)
                double D = k * Cd * u, L = w > 0 ? k * Cl * u / w : 0;

                vx += (-D * ux + L * (wy * uz - wz * uy)) * DT;
                vy += (-D * uy + L * wz * ux - CWeather.g) * DT;
                vz += (-D * uz - L * wy * ux) * DT;

                // Only the part of the last step down to the ground is taken
                down = y + vy * DT < 0;
                double f = down ? y / -(vy * DT) : 1;
                x += vx * DT * f;
                y += vy * DT * f;
                z += vz * DT * f;
                t += DT * f;
                MaxHeight = Math.Max(MaxHeight, y / 3);

                TrajDownRange[TrajDt] = x;
                TrajOffLine[TrajDt] = z;
                TrajHeight[TrajDt++] = y;
            }

            FlightTime = t;
            Carry = x / 3;
            CarryOffline = z / 3;
            double vh = Math.Sqrt(vx * vx + vz * vz);
            DescendingAngle = Math.Atan2(-vy, vh) * 180 / CWeather.PI;

            // One bounce (restitution 0.3, friction 0.5), then roll (rolling friction 0.4)
            double vb = -vy * 0.3;
            double vr = Math.Max(0, vh - 0.5 * (-vy + vb));
            Roll = (vr * 2 * vb / CWeather.g + vr * vr / (2 * 0.4 * CWeather.g)) / 3;
            Total = Carry + Roll;
            TotalOffline = CarryOffline + Roll * vz / vh;

            return true;
        }

        public double GetCarry() {
            return Carry;
        }
        public double GetCarryOffline() {
            return CarryOffline;
        }
        public double GetTotal() {
            return Total;
        }
        public double GetTotalOffline() {
            return TotalOffline;
        }
        public double GetRoll() {
            return Roll;
        }
        public double GetMaxHeight() {
            return MaxHeight;
        }
        public double GetFlightTime() {
            return FlightTime;
        }
        public double GetDescendingAngle() {
            return DescendingAngle;
        }
    }
}

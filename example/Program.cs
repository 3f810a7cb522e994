/*
 * Runs one shot given on the command line through CRalteZo and prints the flight results, the shot
 * analysis and a sample of the trajectory. asStart is called first, and ralteZo computes the
 * flight that the later getters read.
 */
using System;
using System.Globalization;
using dalroLin;

// Usage: ball speed mph, launch angle deg, back spin rpm, side spin rpm, side angle deg [lefty]
double[] shot = new double[5];
// The invariant culture makes a decimal point parse the same way under any system locale.
for (int i = 0; i < 5; ++i) shot[i] = double.Parse(args[i], CultureInfo.InvariantCulture);
// Only an exact sixth argument "lefty" selects a left-handed shot.
bool lefty = args.Length > 5 && args[5] == "lefty";

CRalteZo.asStart();
CRalteZo.ralteZo(shot[0], shot[1], shot[2], shot[3], shot[4], lefty);

double dr = 0, ol = 0, tdr = 0, tol = 0, roll = 0, alt = 0, t = 0, da = 0;
bool valid = CRalteZo.asGetFlightData(ref dr, ref ol, ref tdr, ref tol, ref roll, ref alt, ref t, ref da);
Console.WriteLine($"valid {valid}: carry {dr:F1} yd, offline {ol:F1} yd, total {tdr:F1} yd, total offline {tol:F1} yd, roll {roll:F1} yd");
Console.WriteLine($"max height {alt:F1} yd, flight time {t:F2} s, descending angle {da:F1} deg");

double clubSpeed = 0, pti = 0, le = 0, loft = 0, attack = 0, face = 0, path = 0;
// The club speed goes in by ref as 0, the case in which the tests expect it to be estimated.
CRalteZo.asGetShotAnalysis(shot[0], shot[1], shot[2], shot[3], shot[4], ref clubSpeed, ref pti, ref le, ref loft, ref attack, ref face, ref path, lefty);
Console.WriteLine($"club speed {clubSpeed:F1} mph, smash factor {pti:F2}, launch efficiency {le:F1}, loft {loft:F1}, attack {attack:F1}, face {face:F1}, path {path:F1}");

double[] x = new double[CFlightModel.TRAJ_MAX], y = new double[CFlightModel.TRAJ_MAX], z = new double[CFlightModel.TRAJ_MAX];
// The return value is the number of points filled, so only x[0..n-1] hold data.
int n = CRalteZo.asGetTrajectory(ref x, ref y, ref z, CFlightModel.TRAJ_MAX);
Console.WriteLine($"trajectory: {n} points (yd: down range, offline, height)");
for (int j = 0; n > 0 && j <= 8; ++j) {
    // Picks nine evenly spaced points with the first and last included; with n = 601 they are 0,
    // 75, 150 and so on up to 600. The n > 0 guard skips the loop when there is no trajectory.
    int i = j * (n - 1) / 8;
    Console.WriteLine($"  {x[i],7:F1} {y[i],7:F1} {z[i],7:F1}");
}

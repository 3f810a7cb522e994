/*
 * Holds weather conditions in plain public fields and turns wind speed and direction into a wind
 * vector. The constructor makes a zero Wind and applies Defaults. SetWeather overwrites all six
 * values and recomputes Wind, while Defaults resets only the scalar fields and leaves Wind as it
 * was.
 */
using System;

namespace dalroLin
{
    public class CWeather
    {
        public const double g = 32.174048;
        public const double PI = 3.14159265358979;

        // Weather representation in the program
        public double Altitude;
        public double Temperature;
        public double Humidity;
        public double Barometer;
        public double WindSpeed;
        public double WindDirection;
        public CVector Wind;

        public CWeather()
        {
            Wind = new CVector();
            Defaults();
        }

        // Resets to standard weather values
        public void Defaults()
        {
            Altitude = 0.0f;
            Temperature = 70.0f;
            Humidity = 20.0f;
            Barometer = 29.92;
            WindSpeed = 0.0f;
            WindDirection = 0.0f;
        }

        // Sets the Weather Elements
        public void SetWeather(double a, double t, double h, double b, double s, double d)
        {
            Altitude = a;
            Temperature = t;
            Humidity = h;
            Barometer = b;
            WindSpeed = s;
            WindDirection = d;

            // Wind in ft/s
            Wind.i = WindSpeed * 88.0f / 60.0f * Math.Cos(WindDirection * PI / 180.0f);
            // Wind lies in the i-k plane, so j stays zero whatever the inputs.
            Wind.j = 0.0f;
            Wind.k = WindSpeed * 88.0f / 60.0f * Math.Sin(WindDirection * PI / 180.0f);
        }
    }
}

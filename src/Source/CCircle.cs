/*
 * Computes the circle through three points and stores its centre and diameter in public fields,
 * with valid set only when the fit exists and lies in fixed limits.
 */
using System;

namespace dalroLin.Source {
    public class CCircle {
        public bool   valid;
        public double x;
        public double y;
        public double dia;

        private void Calculate(CPoint p0, CPoint p1, CPoint p2) {
            valid = false;

            double A  = p1.x - p0.x;
            double B  = p1.y - p0.y;
            double C  = p2.x - p0.x;
            double D  = p2.y - p0.y;
            double E  = A * (p0.x + p1.x) + B * (p0.y + p1.y);
            double F  = C * (p0.x + p2.x) + D * (p0.y + p2.y);
            double G  = 2.0 * (A * (p2.y - p1.y) - B * (p2.x - p1.x));
            double xx, yy, r;

            // A G near zero means the points are almost collinear; the method returns early,
            // leaving valid false and x, y and dia unchanged.
            if( Math.Abs(G) < 0.1 ) return;
            xx = (D * E - B * F) / G;
            yy = (A * F - C * E) / G;
            r  = Math.Sqrt( Math.Pow((xx- p0.x), 2) + Math.Pow((yy- p0.y), 2) );
            
            x  = xx;
            y  = yy;
            dia = r * 2;
            valid = true;
            // Out-of-range results keep their stored values but are marked invalid, so a radius of
            // 20 fails.
            if( (xx<r) || (xx>600) || (yy<r) || (yy>440) || (r<25) || (r>75) ) valid = false;
        }
    }
}

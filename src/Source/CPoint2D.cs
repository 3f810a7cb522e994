/*
 * Plain holder of integer x, y, dia and pct values, with no behaviour.
 */
namespace dalroLin.Source {
    public class CPoint2D {
        public CPoint2D() {}
        public int x;
        public int y;
        public int dia;
        public int pct;
    }
}

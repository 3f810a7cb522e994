/*
 * Plain holder pairing a CVector with a CPoint, plus group and status fields.
 */
namespace dalroLin.Source {
    public class CPoint3D {
        public CPoint3D() {}

        public CVector v;
        public CPoint screen;
        public long group;
        public bool scanned;
        public bool Valid;
    }
}

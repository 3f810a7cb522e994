/*
 * A 3x3 matrix of doubles addressed as m[row, column], with in-place setters and arithmetic
 * operators that return new matrices. Set, SetColumn, SetRow and Transpose change this instance,
 * and Transpose and Set return it for chaining. GetColumn and GetRow fill one shared CVector field
 * and return it, so each call overwrites any vector an earlier call returned. The operators build
 * a fresh matrix and leave both operands unchanged.
 */
namespace dalroLin.Source
{
    public class CMatrix3
    {
        public double[,] m; // 2D array of doubles
        /// <summary>
        /// Scratch vector reused by GetColumn and GetRow; a caller that keeps a row or column must
        /// copy it before the next call.
        /// </summary>
        private CVector v;

        public CMatrix3()
        {
            m = new double[3, 3];
            v = new CVector();
            // Initialize m to zeros
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    m[i, j] = 0.0f;
        }

        // Functions
        public CMatrix3 Transpose()
        {
            // The transpose goes into a temporary first because writing m[j, i] straight into m[i,
            // j] would overwrite entries that are still to be read.
            CMatrix3 temp = new CMatrix3();

            // Get Transpose
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    temp.m[i, j] = this.m[j, i];

            // Copy back to original
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    this.m[i, j] = temp.m[i, j];

            return this;
        }

        /// <summary>
        /// Places a, b and c as columns 0, 1 and 2, not as rows.
        /// </summary>
        public CMatrix3 Set(CVector a, CVector b, CVector c)
        {
            m[0, 0] = a.i;
            m[1, 0] = a.j;
            m[2, 0] = a.k;
            m[0, 1] = b.i;
            m[1, 1] = b.j;
            m[2, 1] = b.k;
            m[0, 2] = c.i;
            m[1, 2] = c.j;
            m[2, 2] = c.k;
            return this;
        }

        /// <summary>
        /// Sum of the diagonal; e.g. the identity matrix gives 3.
        /// </summary>
        public double Trace()
        {
            return m[0, 0] + m[1, 1] + m[2, 2];
        }

        public CVector GetColumn(int col)
        {
            // The index is not checked, so col outside 0 to 2 throws IndexOutOfRangeException.
            v.i = m[0, col];
            v.j = m[1, col];
            v.k = m[2, col];
            return v;
        }

        public CVector GetRow(int row)
        {
            v.i = m[row, 0];
            v.j = m[row, 1];
            v.k = m[row, 2];
            return v;
        }

        public void SetColumn(int col, CVector nv)
        {
            m[0, col] = nv.i;
            m[1, col] = nv.j;
            m[2, col] = nv.k;
        }

        public void SetRow(int row, CVector nv)
        {
            m[row, 0] = nv.i;
            m[row, 1] = nv.j;
            m[row, 2] = nv.k;
        }

        public static CMatrix3 operator +(CMatrix3 m1, CMatrix3 m2)
        {
            CMatrix3 mat = new CMatrix3();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    mat.m[i, j] = m1.m[i, j] + m2.m[i, j];

            return mat;
        }

        public static CMatrix3 operator -(CMatrix3 m1, CMatrix3 m2)
        {
            CMatrix3 mat = new CMatrix3();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    mat.m[i, j] = m1.m[i, j] - m2.m[i, j];

            return mat;
        }

        /// <summary>
        /// Row-by-column product where mat[i, j] sums m1[i, k] * m2[k, j] over k, so m1 * m2
        /// generally differs from m2 * m1.
        /// </summary>
        public static CMatrix3 operator *(CMatrix3 m1, CMatrix3 m2)
        {
            CMatrix3 mat = new CMatrix3();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    mat.m[i, j] = 0.0f;
                    for (int k = 0; k < 3; k++)
                        mat.m[i, j] += m1.m[i, k] * m2.m[k, j];
                }

            return mat;
        }

        public static CMatrix3 operator *(CMatrix3 m1, double s1)
        {
            CMatrix3 mat = new CMatrix3();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    mat.m[i, j] = m1.m[i, j] * s1;

            return mat;
        }

        /// <summary>
        /// Every entry is divided with no zero check, so s1 of zero gives infinities or NaN.
        /// </summary>
        public static CMatrix3 operator /(CMatrix3 m1, double s1)
        {
            CMatrix3 mat = new CMatrix3();

            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    mat.m[i, j] = m1.m[i, j] / s1;

            return mat;
        }
    }
}

/*
 * Holds the selected ball and sport settings and a short list of ball names, plus a
 * three-component vector type with arithmetic. CBallData allocates an empty name array, and
 * Defaults fills four names, resets the iteration index and sets golf values. GetNextBall then
 * hands out one name per call until ResetBallPtr starts over. CVector operators differ in
 * ownership: scalar *, / and ^ return new vectors, while binary +, binary - and unary - change and
 * return their left operand.
 */
using System;

namespace dalroLin
{
    public class CBallData
    {
        public enum BALL_TYPE
        {
            NormalTrajGolfBall = 0,
            RangeGolfBall = 1,
            HiTrajGolfBall = 2,
            LoTrajGolfBall = 3,
            Baseball = 4,
            RubberBaseball = 5,
            CorkSoftball = 6,
            Softball = 7,
            NoBall = 8
        }

        public enum SPORT_TYPE
        {
            SportGolf = 0,
            SportBaseball = 1,
            SportSoftball = 2,
            NoSport = 3
        }

        /// <summary>
        /// Capacity of Balls; Defaults uses four of the ten slots.
        /// </summary>
        public const int MAX_BALLS = 10;
        public string STATUSVECTORINI_PATH;
        public string VECTORINI_PATH;

        private string[] Balls;
        private int BallIdx;
        private int BallCnt;
        private BALL_TYPE BallType;
        private string BallName;
        private SPORT_TYPE SportType;
        private string SportName;
        private double BallDiameterInches;
        private double BallWeightOunces;
        private double InitialHAG;

        /// <summary>
        /// Only allocates the name array; names stay null and numbers zero until Defaults runs.
        /// </summary>
        public CBallData()
        {
            Balls = new string[MAX_BALLS];
        }

        public void Defaults()
        {
            // The list refills from index 0, so calling Defaults again replaces the four names
            // instead of appending them.
            BallCnt = 0;
            Balls[BallCnt++] = "Normal Trajectory Golf Ball";
            Balls[BallCnt++] = "High Trajectory Golf Ball";
            Balls[BallCnt++] = "Low Trajectory Golf Ball";
            Balls[BallCnt++] = "Range Golf Ball";
            BallIdx = 0;

            BallType = BALL_TYPE.NormalTrajGolfBall;
            BallName = "Golf Ball";
            SportType = SPORT_TYPE.SportGolf;
            SportName = "Golf";
            BallDiameterInches = 1.68;
            BallWeightOunces = 1.62;
            // Half the diameter: 1.68 / 2 = 0.84.
            InitialHAG = BallDiameterInches / 2;
            Read();
        }

        public void Read()
        {
        }

        public BALL_TYPE GetBallType()
        {
            return BallType;
        }

        public void GetBallName(ref string name)
        {
            name = BallName;
        }

        public SPORT_TYPE GetSportType()
        {
            return SportType;
        }

        public void GetSportName(ref string name)
        {
            name = SportName;
        }

        public double GetBallDiameter()
        {
            return BallDiameterInches;
        }

        public double GetBallWeight()
        {
            return BallWeightOunces;
        }

        public double GetInitialHAG()
        {
            return InitialHAG;
        }

        public void ResetBallPtr()
        {
            BallIdx = 0;
        }

        public void GetNextBall(char[] name)
        {
            // Past the last name an empty name is given; the name is cut to fit name.
            string next = BallIdx < BallCnt ? Balls[BallIdx++] : "";
            // At most name.Length chars are copied; e.g. a 10-char buffer given "Range Golf Ball"
            // gets "Range Golf" with no terminator, while a 20-char buffer gets all 15 chars and a
            // '\0' at index 15.
            int n = Math.Min(next.Length, name.Length);
            next.CopyTo(0, name, 0, n);
            if (n < name.Length)
                name[n] = '\0';
        }
    }

    public class CVector
    {
        public double i, j, k;
        public const double EPSILON = 0.0001;

        // Constructors
        public CVector() { i = j = k = 0.0f; }
        public CVector(double xi, double yi, double zi) { i = xi; j = yi; k = zi; }

        // Functions
        public void Validate()
        {
        }

        public double Magnitude()
        {
            return Math.Sqrt(i * i + j * j + k * k);
        }

        /// <summary>
        /// A length below EPSILON is treated as 1 to avoid dividing by zero, and then every
        /// component is under EPSILON and snaps to 0, so such a vector becomes all zeros; e.g.
        /// (3,0,4) becomes (0.6,0,0.8).
        /// </summary>
        public void Normalize()
        {
            double vmag = Magnitude();
            if (vmag < EPSILON)
                vmag = 1.0f;

            i /= vmag;
            j /= vmag;
            k /= vmag;

            if (Math.Abs(i) < EPSILON)
                i = 0.0f;
            if (Math.Abs(j) < EPSILON)
                j = 0.0f;
            if (Math.Abs(k) < EPSILON)
                k = 0.0f;
        }

        public void Reverse()
        {
            i = -i;
            j = -j;
            k = -k;
        }

        public void Reset() { i = j = k = 0.0f; }

        // Overrides
        public static CVector operator *(CVector v1, double scalar)
        {
            CVector cResult = new CVector(v1.i, v1.j, v1.k);

            cResult.i *= scalar;
            cResult.j *= scalar;
            cResult.k *= scalar;

            return cResult;
        }

        public static CVector operator /(CVector v1, double divideBy)
        {
            CVector cResult = new CVector(v1.i, v1.j, v1.k);

            // Only divisors above EPSILON apply; zero, tiny or negative divisors return an
            // unchanged copy, e.g. v / -2 gives v.
            if (divideBy > EPSILON)
            {
                cResult.i /= divideBy;
                cResult.j /= divideBy;
                cResult.k /= divideBy;
            }

            return cResult;
        }

        /// <summary>
        /// Changes v1 in place and returns it, so a = b + c also alters b.
        /// </summary>
        public static CVector operator +(CVector v1, CVector v2)
        {
            v1.i += v2.i;
            v1.j += v2.j;
            v1.k += v2.k;

            return v1;
        }

        public static CVector operator -(CVector v1, CVector v2)
        {
            v1.i -= v2.i;
            v1.j -= v2.j;
            v1.k -= v2.k;

            return v1;
        }

        /// <summary>
        /// Negates the operand itself through Reverse, so writing -v also flips v.
        /// </summary>
        public static CVector operator -(CVector v1)
        {
            // Reverse the vector
            v1.Reverse();

            return v1;
        }

        /// <summary>
        /// In C# ^ binds looser than + and *, so a ^ b + c means a ^ (b + c); e.g. (1,0,0) ^
        /// (0,1,0) = (0,0,1).
        /// </summary>
        public static CVector operator ^(CVector v1, CVector v2)
        {
            // Cross product
            return new CVector(v1.j * v2.k - v1.k * v2.j, -v1.i * v2.k + v1.k * v2.i, v1.i * v2.j - v1.j * v2.i);
        }

        public static double operator *(CVector v1, CVector v2)
        {
            // Dot product
            return v1.i * v2.i + v1.j * v2.j + v1.k * v2.k;
        }
    }
}

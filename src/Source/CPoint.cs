/*
 * Holds integer coordinates x and y, both starting at zero.
 */
namespace dalroLin.Source
{
    public class CPoint
    {
        public int x, y;

        // Constructors
        public CPoint()
        {
        }
    }
}

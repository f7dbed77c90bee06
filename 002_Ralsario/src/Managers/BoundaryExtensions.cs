/*
 * Compares two Boundary values edge by edge and returns true only when left, bottom, right and top
 * are all exactly equal.
 */
using Apitron.PDF.Kit.FixedLayout;

namespace Ralsario.Managers
{
    static public class BoundaryExtensions
    {
        static public bool Compare(this Boundary source, Boundary target)
        {
            if (source.Left != target.Left || source.Bottom != target.Bottom || source.Right != target.Right || source.Top != target.Top)
                return false;
            return true;
        }

    }
}

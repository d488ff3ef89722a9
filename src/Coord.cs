/*
 * An immutable point with decimal X and Y, carrying the arithmetic the grid code needs: addition,
 * subtraction, scaling by a decimal, Euclidean distance, value equality, and an ordering by X then
 * Y. The ordering operators are what the binary search in InterpolationGrid.FindCoord relies on,
 * together with a grid sorted by the same rule.
 */
namespace CyroTo
{
    using System;

    internal class Coord
    {
        private decimal x;
        public decimal X { get { return x; } }
        private decimal y;
        public decimal Y { get { return y; } }

        public Coord(decimal x, decimal y)
        {
            this.x = x;
            this.y = y;
        }

        public static double Distance(Coord left, Coord right)
        {
            // Sums the squared decimal differences before converting to double for the square
            // root; for [0,0] and [3,4] the result is 5.
            return Math.Sqrt(decimal.ToDouble((right.X - left.X) * (right.X - left.X) + (right.Y - left.Y) * (right.Y - left.Y)));
        }

        /// <summary>
        /// A zero divisor throws DivideByZeroException, as decimal division does.
        /// </summary>
        public static Coord operator /(Coord left, decimal val)
        {
            return new Coord(left.x / val, left.y / val);
        }

        public static Coord operator *(Coord left, decimal val)
        {
            return new Coord(left.x * val, left.y * val);
        }

        public static Coord operator *(decimal val, Coord right)
        {
            return right * val;
        }

        public static Coord operator +(Coord left, Coord right)
        {
            return new Coord(left.x + right.x, left.y + right.y);
        }
        public static Coord operator -(Coord left, Coord right)
        {
            return new Coord(left.x - right.x, left.y - right.y);
        }

        public override bool Equals(object obj)
        {
            Coord s = (Coord)obj;
            return (s.x == this.x && s.y == this.y);
        }

        public override int  GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return "[" + x + "," + y +"]";
        }

        /// <summary>
        /// Lexicographic order, where X decides and Y counts only when the X values are equal. For
        /// example, [5,1] &gt; [4,9] and [4,9] &gt; [4,2].
        /// </summary>
        public static bool operator >(Coord first, Coord second)
        {
            if (first.x < second.x)
                return false;
            else if (first.x == second.x)
                return first.y > second.y;
            else
                return true;
        }

        public static bool operator <(Coord first, Coord second)
        {
            if (first.x > second.x)
                return false;
            else if (first.x == second.x)
                return first.y < second.y;
            else
                return true;
        }
        
        public static bool operator ==(Coord first, Coord second)
        {
            return first.x == second.x && first.y == second.y;
        }

        public static bool operator !=(Coord first, Coord second)
        {
            return !(first == second);
        }
    }
}

/*
 * One node of the interpolation grid, pairing its position in the STK03 system with its STK
 * position and the DIFF correction between the two.
 */
namespace CyroTo
{
	class GridPosition
	{
		private Coord stk03;
        public Coord STK03
        {
            get { return stk03; }
            set { stk03 = value; }
        }
		private Coord stk;
        public Coord STK
        {
            get { return stk; }
            set { stk = value; }
        }
		private Coord diff;
        public Coord DIFF
        {
            get { return diff; }
            set { diff = value; }
        }
		
		public GridPosition(Coord stk03, Coord stk, Coord diff)
		{
			STK03 = stk03;
			STK = stk;
			DIFF = diff;
		}
		
		public GridPosition(string[] param)
		{
			// Expects at least six numbers, parsed with the invariant culture ('.' decimals); a
			// missing field throws IndexOutOfRangeException.
			System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
			// Fields 0-1 give STK03, 2-3 give STK and 4-5 give DIFF, matching the six-column
			// layout SortInterpolationGrid writes; any further fields are ignored.
			STK03 = new Coord(decimal.Parse(param[0], inv), decimal.Parse(param[1], inv));
			STK = new Coord(decimal.Parse(param[2], inv), decimal.Parse(param[3], inv));
			DIFF = new Coord(decimal.Parse(param[4], inv), decimal.Parse(param[5], inv));
		}

        /// <summary>
        /// Leaves all three coordinates null.
        /// </summary>
        public GridPosition() { }
        
	}
}

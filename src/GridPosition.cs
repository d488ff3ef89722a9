namespace CyroTo
{
	/// <summary>
	/// One grid node: STK03 position, STK position, and the correction DIFF between them.
	/// </summary>
	class GridPosition
	{
		private Coord d;
        public Coord STK03
        {
            get { return d; }
            set { d = value; }
        }
		private Coord f;
        public Coord STK
        {
            get { return f; }
            set { f = value; }
        }
		private Coord g;
        public Coord DIFF
        {
            get { return g; }
            set { g = value; }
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
			STK03 = new Coord(decimal.Parse(param[0], inv), decimal.Parse(param[1], inv));
			STK = new Coord(decimal.Parse(param[2], inv), decimal.Parse(param[3], inv));
			DIFF = new Coord(decimal.Parse(param[4], inv), decimal.Parse(param[5], inv));
		}

        public GridPosition() { }
        
	}
}

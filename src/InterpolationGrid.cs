/*
 * Holds the correction grid as a list of GridPosition nodes, filled once in file order from a
 * six-column file or from the embedded grid resource. FindCoord finds a node by exact STK03
 * position with a binary search, so the source must already be sorted in descending (X, Y) order,
 * as SortInterpolationGrid produces. FindClosest scans every node instead. findNear and
 * ExtrapolationDifferent build on FindCoord to extrapolate a correction from nodes lying 1000
 * units apart on a line.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace CyroTo
{
	class InterpolationGrid
	{
        public List<GridPosition> IG
        {
            get { return ig; }
        }
        
		public decimal xMax = 1335000;
		public decimal xMin = 1133000;
		public decimal yMax = 592000;
		public decimal yMin = 165000;
        
        private List<GridPosition> ig = new List<GridPosition>();

        /// <summary>
        /// Every line must hold at least six numbers; an empty or short line makes the GridPosition
        /// constructor throw. Nothing is sorted here.
        /// </summary>
        public InterpolationGrid(string path)
        {
            using (StreamReader file = new StreamReader(path))
            {
                string input;
                while ((input = file.ReadLine()) != null)
                {
                    string[] param = input.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    GridPosition gp = new GridPosition(param);
                    ig.Add(gp);
                }
            }
        }

        public InterpolationGrid()
        {
            StringReader file = new StringReader(Properties.Resources.grid);
            string input;
            while ((input = file.ReadLine()) != null)
            {
                string[] param = input.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                GridPosition gp = new GridPosition(param);
                ig.Add(gp);
            }
            file.Close();  
        }

        public GridPosition FindCoord(Coord c)
        {
            // Higher indices hold smaller nodes, so when the middle node is smaller than c the
            // search moves left (R = middle), and when it is larger the search moves right. Only
            // exact matches are returned, and an empty grid gives null.
            int R = ig.Count - 1;
            int L = 0;
            while (R > L && R - L > 1)
            {
                int middle = L + (R - L) / 2;
                if (ig[middle].STK03 < c)
                    R = middle;
                else if (ig[middle].STK03 > c)
                    L = middle;
                else if (ig[middle].STK03 == c)
                    return ig[middle];
            }
            // The loop ends with R and L adjacent, whose midpoint it never tests, so both are
            // checked here directly.
            if (R - L == 1)
            {
                if (ig[R].STK03 == c)
                    return ig[R];
                if (ig[L].STK03 == c)
                    return ig[L];
            }
            return null;
        }

        public GridPosition FindClosest(Coord coord)
        {
            GridPosition p = null;
            // Compares Euclidean distance in STK03; because of the strict '<', the first of
            // equally close nodes wins, and an empty grid gives null.
            double minDist = double.MaxValue, dist;
            foreach (GridPosition g in ig)
            {
                dist = Coord.Distance(g.STK03, coord);
                if (dist < minDist)
                {
                    p = g;
                    minDist = dist;
                }
            }
            return p;
        }

        /// <summary>
        /// Probes coord plus 1000, 2000 and 3000 along one axis, in the positive direction when
        /// isRightUp is set. The first node found becomes last and the second preLast, so last is
        /// the nearer one. Returns true only once two nodes are found. Because FindCoord needs
        /// exact matches, coord must lie on the 1000 spacing.
        /// </summary>
        private bool findNear(Coord coord, bool isOnYAxis, bool isRightUp, out GridPosition last, out GridPosition preLast)
        {
            int found = 0; 
            last = null; preLast = null;
            Coord offset;
            if (isOnYAxis) {
                offset = isRightUp ?
                    new Coord(0, 1000) :
                    new Coord(0, -1000);
                }
            else { 
                offset = isRightUp ?
                    new Coord(1000, 0) :
                    new Coord(-1000, 0);
            }
            for (int i = 1; i <= 3; i++)
            {
                GridPosition gp = FindCoord(coord + offset * i);
                if (gp != null)
                {
                    if (found == 0)
                    {
                        last = gp; found++;
                    }
                    else if (found == 1)
                    {
                        preLast = gp;
                        return true;
                    }
                }
            }
            return false;
        }

        public Coord ExtrapolationDifferent(Coord coord)
        {   
            GridPosition left = null, right = null, up = null, down = null; 
            bool isX = false, isY = false;
            if (findNear(coord, false, true, out right, out left))
                isX = true;
            else if (findNear(coord, false, false, out right, out left))
                isX = true;
            
            if (findNear(coord, true, true, out up, out down))
                isY = true;
            else if (findNear(coord, true, false, out up, out down))
                isY = true; 

            if (!isX && !isY) 
                return null;

            // The X correction runs linearly through the DIFFs of the two nodes found along X;
            // with no pair along X, the DIFF of the upper node is taken as it is.
            decimal valX = isX ? left.DIFF.X + (right.DIFF.X - left.DIFF.X) * (coord.X - left.STK03.X) / (right.STK03.X - left.STK03.X) : up.DIFF.X;
            // Y likewise runs through the pair along Y, or else takes the nearer X node's DIFF.Y.
            // Example for X: coord.X = 1000 with nodes at 2000 (DIFF.X 0.30) and 3000 (DIFF.X
            // 0.50) gives 0.50 + (-0.20)(-2000)/(-1000) = 0.10.
            decimal valY = isY ? down.DIFF.Y + (up.DIFF.Y - down.DIFF.Y) * (coord.Y - down.STK03.Y) / (up.STK03.Y - down.STK03.Y) : right.DIFF.Y;

            return new Coord(valX, valY);
        }
        
    }
}

/*
 * Rewrites a coordinate text file through the correction grid while keeping the rest of each line
 * in place. ParseCoord picks out X/Y pairs with their token positions, Transform corrects each
 * pair from the surrounding grid nodes, and TransformFile writes the rounded results back at the
 * same positions. The grid given to the constructor is shared by every call. The direction flag
 * adds the correction when set and subtracts it otherwise, but nodes are always looked up by STK03
 * position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;

namespace CyroTo
{
	class Worker
	{
		/// <summary>
		/// A coordinate plus the token indices of its X and Y in the line split on single spaces,
		/// so the transformed values can be written back in the same place.
		/// </summary>
		class CoordInString
		{
			public CoordInString(Coord c, int indexX, int indexY)
			{
				coord = c;
				this.indexX = indexX;
				this.indexY = indexY;
			}
			public int indexX, indexY;
			public Coord coord { get; set; }
		}
		private InterpolationGrid ig;
		
		public Worker(InterpolationGrid ig) 
		{
			this.ig = ig;
		}			
		
		public List<int> TransformFile(string pathInput, string pathOutput, bool isSTK03)
		{
			StreamReader reader = new StreamReader(pathInput);
			StreamWriter writer = new StreamWriter(pathOutput);
			List<int> pocetNenajdenych = new List<int>();
			
			int ind = 0;
			string input; 
			while ((input = reader.ReadLine()) != null)
			{
				ind++;
				// Splits on single spaces without dropping empties, the same way ParseCoord
				// splits, so the indices it returns address this array.
				string[] inputParsed = input.Split(new char[] {' '});
				List<CoordInString> coords = ParseCoord(input);
				// Only a null list keeps the line verbatim. An empty list still rebuilds the line
				// below, which gives back the same text.
				if (coords == null) 
				{
					writer.WriteLine(input);
					continue;
				}
				
				foreach (CoordInString c in coords)
				{
					Coord coord = Transform(c.coord, isSTK03); 
					if (c.coord == coord)
						pocetNenajdenych.Add(ind); // najde se pouze, pokud je transformovana souradnice
						                                        // shodna s puvodni
					c.coord = coord;
					// Written with two decimals, and decimal.Round rounds halves to even, so
					// 1234.565 becomes 1234.56.
					inputParsed[c.indexX] = 
						decimal.Round(c.coord.X, 2).ToString(CultureInfo.InvariantCulture.NumberFormat);
					inputParsed[c.indexY] = 
						decimal.Round(c.coord.Y, 2).ToString(CultureInfo.InvariantCulture.NumberFormat);
				}
				
				// Each empty token stands for one extra space, so joining with spaces and cutting
				// the final one restores the spacing. For example, "a  b" splits into a, empty, b
				// and rebuilds as "a  b", and an empty line comes back empty.
				string concated = "";
				foreach (string s2 in inputParsed)
				{
					if (s2 == "")
					{
						concated += " ";
						continue;
					}
					concated += s2 + " ";
				}
				
				
				writer.WriteLine(concated.Substring(0, concated.Length - 1));
				
			}
			writer.Flush();
			writer.Close();
			reader.Close();
			
			return pocetNenajdenych;
		}
						
		//- vytahne GridPosition element, ktory sa nachadza v zozname, 
		//- ktory nie je null 
		private GridPosition getNotNullPosition(List<GridPosition> corners)
		{
			foreach (var c in corners)
				if (c != null)
					return c;
			return null;
		}
		
		private Coord Transform(Coord coord, bool isSTK03)
		{
			// Cell corners on the 1000 spacing around coord: X = 1234567.89 gives x0 = 1234000 and
			// x1 = 1235000. The (int) cast truncates toward zero.
			decimal x0 = (int)(coord.X / 1000) * 1000;
			decimal x1 = (int)((coord.X + 1000) / 1000) * 1000;
			decimal y0 = (int)(coord.Y / 1000) * 1000;
			decimal y1 = (int)((coord.Y + 1000) / 1000) * 1000;
				
			// A coordinate lying exactly on a corner node takes that node's DIFF unchanged.
			GridPosition leftUp = ig.FindCoord(new Coord(x0, y1));
			if (leftUp != null && leftUp.STK03 == coord) return isSTK03 ? coord + leftUp.DIFF : coord - leftUp.DIFF;
					
			GridPosition rightUp = ig.FindCoord(new Coord(x1, y1));
			if (rightUp != null && rightUp.STK03 == coord) return isSTK03 ? coord + rightUp.DIFF : coord - rightUp.DIFF;
					
			GridPosition rightDown = ig.FindCoord(new Coord(x1, y0));
			if (rightDown != null && rightDown.STK03 == coord) return isSTK03 ? coord + rightDown.DIFF : coord - rightDown.DIFF;
					
			GridPosition leftDown = ig.FindCoord(new Coord(x0, y0));
			if (leftDown != null && leftDown.STK03 == coord) return isSTK03 ? coord + leftDown.DIFF : coord - leftDown.DIFF;

			List<GridPosition> corners = new List<GridPosition>(4);
			corners.Add(leftUp);
			corners.Add(rightUp);
			corners.Add(rightDown);
			corners.Add(leftDown);
			int nulls = 0;
			foreach (var it in corners)
				if (it == null)
					nulls++;

			// With no corner node in the grid, the nearest node anywhere supplies the correction,
			// found by a full scan.
			if (nulls == 4)
			{
				GridPosition closest = ig.FindClosest(coord);
				return isSTK03 ? coord + closest.DIFF : coord - closest.DIFF;
			}
					
			
			if (corners.Count == 1 || nulls == 3)
				return isSTK03 ? coord + getNotNullPosition(corners).DIFF : coord - getNotNullPosition(corners).DIFF; 
				// v okoli je len 1 bod, automaticky transf tym

			decimal x_ = coord.X;
			decimal y_ = coord.Y;
			// A missing corner borrows a present corner's DIFF, tried in a fixed order: the
			// horizontal neighbour first, then the vertical one, then the diagonal.
			Coord leftDownDelta = (leftDown != null) ? leftDown.DIFF :
				(rightDown != null) ? rightDown.DIFF : (leftUp != null) ? leftUp.DIFF : rightUp.DIFF;
			
			Coord rightDownDelta = (rightDown != null) ? rightDown.DIFF : 
				(leftDown != null) ?  leftDown.DIFF : (rightUp != null) ? rightUp.DIFF : leftUp.DIFF;
			
			Coord leftUpDelta = (leftUp != null) ? leftUp.DIFF : 
				(rightUp != null) ? rightUp.DIFF : (leftDown != null) ? leftDown.DIFF : rightDown.DIFF;
			
			Coord rightUpDelta = (rightUp != null) ? rightUp.DIFF : 
				(leftUp != null) ? leftUp.DIFF : (rightDown != null) ? rightDown.DIFF : leftDown.DIFF;

			// Cell edges come from the present nodes; a missing side is placed 1000 units from the
			// opposite one.
			decimal xLeft = leftUp != null ? leftUp.STK03.X :
				leftDown != null ? leftDown.STK03.X : rightUp != null ? rightUp.STK03.X - 1000 : 
						rightDown != null ? rightDown.STK03.X - 1000 : -1;
			
			decimal xRight = rightUp != null ? rightUp.STK03.X :
				rightDown != null ? rightDown.STK03.X : leftUp != null ? leftUp.STK03.X + 1000 : 
						leftDown != null ? leftDown.STK03.X + 1000 : -1;
			
			decimal yDown = leftDown != null ? leftDown.STK03.Y :
				rightDown != null ? rightDown.STK03.Y :  leftUp != null ? leftUp.STK03.Y - 1000 : 
						rightUp != null? rightUp.STK03.Y - 1000 : -1;
			
			decimal yUp = leftUp != null ? leftUp.STK03.Y :
				rightUp != null ? rightUp.STK03.Y :	leftDown != null ? leftDown.STK03.Y + 1000 : 
						rightDown != null? rightDown.STK03.Y + 1000 : -1;
			
			// Bilinear interpolation: each corner DIFF is weighted by the area of the rectangle
			// opposite it over the cell area. At the centre of a 1000 by 1000 cell each weight is
			// 500 * 500 / 1000000 = 0.25, so the result is the mean of the four DIFFs.
			Coord result = 1/((xRight - xLeft)*(yUp - yDown)) *
				(leftDownDelta * (xRight - x_) * (yUp - y_) + rightDownDelta * (x_ - xLeft) * (yUp - y_)
				 + leftUpDelta * (xRight - x_) * (y_ - yDown) + rightUpDelta * (x_ - xLeft) * (y_ - yDown));
			
			return isSTK03 ? coord + result : coord - result;


		}
			
		private List<CoordInString> ParseCoord(string line)
		{
			List<CoordInString> coords = new List<CoordInString>(); // pripravenie zoznamu
			
			string[] input = line.Split(new char[] {' '});	// rozparsovanie
			if (input[0] == "&V")
				return null; 	// pod obvod - nic netransformujeme
			
			decimal value;
			
			decimal x = new decimal(-1), y = new decimal(-1);
			
			int indexX = -1, indexY = -1;
			
			for (int i = 0; i < input.Length; i++) // prechadzanie cez rozparsovany vstup
			{
				string token = input[i];
				if (!decimal.TryParse(token, 
				                      System.Globalization.NumberStyles.Float, 
				                      System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out value)) 
					// overenie, ci dany retazec 
					                                // je cislo v decimal
					continue;
				if (!(token.Contains('.') || token.Contains(',')))
					continue; // overuje sa aj ci je na vstupe ',' alebo '.'
				
				// Values above GlobalVars.XY_DIVIDER count as X and the rest as Y. Whichever half
				// arrives second closes the pair, and a repeated half before that overwrites the
				// earlier one; -1 marks a half not yet seen.
				if (value > GlobalVars.XY_DIVIDER) // koordinata je x
				{
					x = value;
					indexX = i;
					if (y != new decimal(-1)) // v y uz bolo ulozene
					{
						coords.Add(new CoordInString(new Coord(x, y), indexX, indexY));
						x = -1; // reset
						y = -1; // reset
					}
				}
				else // koordinata je y 
				{
					y = value;
					indexY = i;
					if (x != new decimal(-1)) // v x uz bolo ulozene
					{
						coords.Add(new CoordInString(new Coord(x, y), indexX, indexY));
						x = -1; // reset
						y = -1; // reset
					}
				}
			}
			return coords;
		}
		
	}
}

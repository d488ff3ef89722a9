/*
 * Turns a raw grid file into the sorted six-column form the rest of the program reads. Each line
 * is parsed into a Line holding its first four numbers and the two differences between them. The
 * lines are then sorted by (x, y) from largest to smallest and written back through Line.ToString,
 * so fields 0-1, 2-3 and 4-5 become what GridPosition reads as STK03, STK and DIFF.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace CyroTo
{
	class SortInterpolationGrid
	{
		class Line
		{				
			public string line;
			public decimal x, y, x_, y_, diffX, diffY;

			/// <summary>
			/// Needs at least four numbers, and an empty or shorter line throws. Extra fields are
			/// dropped, because ToString rebuilds the line from the parsed values.
			/// </summary>
			public Line(string line)
			{
				string[] s = line.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
				this.line = line;
				// Parsed with the invariant culture ('.' decimals), as the grid is read elsewhere.
				this.x = decimal.Parse(s[0], CultureInfo.InvariantCulture);
				this.y = decimal.Parse(s[1], CultureInfo.InvariantCulture);
				this.x_ = decimal.Parse(s[2], CultureInfo.InvariantCulture);
				this.y_ = decimal.Parse(s[3], CultureInfo.InvariantCulture);
				// For "1000.5 2000.25 1000.8 2000.10" the differences are 0.3 and -0.15, which
				// become the fifth and sixth output fields.
				this.diffX = this.x_ - this.x;
				this.diffY = this.y_ - this.y;
			}

			public static bool operator ==(Line first, Line second)
			{
				return first.x == second.x && first.y == second.y;
			}

			public static bool operator !=(Line first, Line second)
			{
				return !(first == second);
			}
			
			/// <summary>
			/// Compares x first and y only on ties; x_ and y_ take no part in ordering or equality.
			/// </summary>
			public static bool operator <(Line first, Line second)
			{
				if (first.x < second.x)
					return true;
				else if (first.x == second.x)
					return first.y < second.y;
				else
					return false;
			}
			public static bool operator >(Line first, Line second)
			{
				if (first.x > second.x)
					return true;
				else if (first.x == second.x)
					return first.y > second.y;
				else
					return false;
			}
			
			public override bool Equals(object obj)
			{
				Line s = (Line)obj;
				return (s.x == this.x && s.y == this.y);
			}

			public override int  GetHashCode()
			{
				return base.GetHashCode();
			}
			public override string ToString()
			{
				return x.ToString(CultureInfo.InvariantCulture) + " " + y.ToString(CultureInfo.InvariantCulture) + " " + 
					x_.ToString(CultureInfo.InvariantCulture) + " " + y_.ToString(CultureInfo.InvariantCulture) + " " + 
						diffX.ToString(CultureInfo.InvariantCulture) + " " + diffY.ToString(CultureInfo.InvariantCulture);
			}
		}
		
		public SortInterpolationGrid(string input, string output)
		{
			string text; List<Line> lines = new List<Line>();
			using (StreamReader reader = new StreamReader(input))
			{
				while ((text = reader.ReadLine()) != null)
				{
					lines.Add(new Line(text));
				}
			}

			// Bubble sort into descending order, the order InterpolationGrid.FindCoord expects.
			for (int i = 1; i < lines.Count; i++)
				for (int j = 0; j < lines.Count - i; j++)
					if (lines[j] < lines[j + 1])
						swap(lines, j, j + 1);

			StreamWriter writer = new StreamWriter(output);
			foreach (Line l in lines)
			{
				writer.WriteLine(l.ToString());
			}
			writer.Flush();
			writer.Close();
		}

		/// <summary>
		/// Exchanges two entries in place. The sort swaps only when the earlier line is strictly
		/// smaller, so lines with equal (x, y) keep their input order.
		/// </summary>
		private void swap(List<Line> buffer, int first, int second)
		{
			Line temp = buffer[first];
			buffer[first] = buffer[second];
			buffer[second] = temp;
		}
	}
}

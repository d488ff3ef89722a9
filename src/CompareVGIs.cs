/*
 * Compares two text files line by line and token by token, collecting statistics on how far their
 * decimal numbers differ. The constructor does all the work: it reads both files in step and
 * passes each pair of space-split lines to odchylka, which updates the counters and size buckets.
 * It then writes out the line numbers of the larger differences through Helpers.PersistInFile. The
 * properties only read totals, so they mean something once the constructor has returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;


namespace CyroTo
{
	class CompareVGIs
	{
		private decimal deviationSum = 0;
		private int count = 0;
		private int same = 0;
		private int different = 0;
		private decimal maxDiff = 0;
        /// <summary>
        /// Three counters, one per size bucket filled by odchylka; the constructor creates all
        /// three at zero.
        /// </summary>
        private List<int> values;
		/// <summary>
		/// The 1-based number of the current line pair, which is what gets recorded in the error
		/// lists. A line can appear in a list more than once if several of its tokens differ.
		/// </summary>
		private int line = 0;
        private List<int> errorLines2Cm = new List<int>();
        private List<int> errorLinesMoreCm = new List<int>();

		/// <summary>
		/// Averages over differing values only, since count grows together with different.
		/// </summary>
		public decimal AVG_DEVIATION 
		{
			get
			{
				// With nothing differing, deviationSum is still 0, so returning it avoids dividing by
				// zero.
				return count != 0 ? deviationSum / count : deviationSum;
			}
		}

		public int SAME 
		{
			get { return same; }
		}

		public int DIFFERENT 
		{
			get { return different; }
		}

		public decimal MAXIMUMDIFF
		{
			get { return maxDiff; }
		}

        public List<int> VALUES
        {
            get { return values; }
        }

		public CompareVGIs(string firstPath, string secondPath)
		{
			deviationSum = 0;
            values = new List<int>(3);
            for (int i = 0; i <= 2; i++)
                values.Add(0);
			using (StreamReader firstFile = new StreamReader(firstPath))
			using (StreamReader secondFile = new StreamReader(secondPath))
			{
				string first, second;
				// Reading stops as soon as either file ends, so extra lines in the longer file are
				// ignored.
				while ((first = firstFile.ReadLine()) != null &&
				       (second = secondFile.ReadLine()) != null)
				{
					line++;
					string[] res = first.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
					string[] res2 = second.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
					odchylka(res, res2);
				}
			}
            Helpers.PersistInFile("2cmOdchylky.txt", errorLines2Cm);
            Helpers.PersistInFile("ViacCmOdchylky.txt", errorLinesMoreCm);
		}

		private void odchylka(string[] line1, string[] line2)
		{
			// A line pair whose token counts differ is skipped whole, because tokens could no
			// longer be matched by position.
			if (line1.Length != line2.Length) 
				return;
			for (int i = 0; i < line1.Length; i++)
			{
				// Only positions where at least one side holds a '.' are compared, so plain
				// integer fields are left out.
				if (!(line1[i].Contains('.') || line2[i].Contains('.')))
					continue; 
				
				decimal value1;
				decimal value2;
				bool isDecimal1 = decimal.TryParse(line1[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out value1);
				bool isDecimal2 = decimal.TryParse(line2[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out value2);
				
				if (!(isDecimal1 && isDecimal2))
					continue;
				if (value1 != value2)
				{
					different++;
					decimal tempDiff = Math.Abs(value1 - value2);
					if (tempDiff > maxDiff)
						maxDiff = tempDiff;
					deviationSum += tempDiff;
					count++;
                    // Buckets by difference rounded to centimetres: 0.01 or less (a difference
                    // under 0.005 rounds to 0 and counts here), 0.02, and everything else.
                    decimal rounded = decimal.Round(tempDiff, 2);
                    // decimal.Round rounds halves to even: a difference of 0.025 becomes 0.02 and
                    // lands in the middle bucket, while 0.035 becomes 0.04 and lands in the last.
                    if (rounded <= 0.01M)
                        values[0] = values[0] + 1;
                    else if (rounded == 0.02M)
                    {
                        values[1] = values[1] + 1;
                        errorLines2Cm.Add(line);
                    }
                    else
                    {
                        errorLinesMoreCm.Add(line);
                        values[2] = values[2] + 1;
                    }
				}
				else
					same++;
			}
		}
	}
}

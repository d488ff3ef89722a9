/*
 * Static string helpers that split and rebuild file paths by scanning back for the last slash or
 * backslash, plus a writer that saves a list of integers one per line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CyroTo.Properties;

namespace CyroTo
{
    class Helpers
    {
        /// <summary>
        /// Inserts the suffix before the last dot, so a.b.vgi with _X gives a.b_X.vgi; a name with
        /// no dot gets the suffix appended.
        /// </summary>
        static public String getOutputPath(String input, String output)
        {
            for (int i = input.Length-1; i >= 0; i--)
            {
                if(input[i]=='.')
                    return input.Insert(i, output);
                
            }
            return input+output;
        }
        /// <summary>
        /// Keeps the tail from the deep-th separator counted from the end, prefixed with two dots;
        /// with fewer separators the input comes back whole.
        /// </summary>
        static public String shorthandPath(String input, int deep)
        {
            int count=0;
            for (int i = input.Length - 1; i >= 0; i--)
            {
                if (input[i] == '/' || input[i] == '\\')
                {
                    count++;
                    if (count == deep)
                    {
                        return ".." + input.Substring(i);
                    }
                }

            }
            return input;
        }

        static public String folderPath(String input)
        {
            for (int i = input.Length - 1; i >= 0; i--)
            {
                if (input[i] == '\\' || input[i] == '/')
                    return input.Substring(0, i);
            }
            return input;
        }

        static public String fileName(String input)
        {
            for (int i = input.Length - 1; i >= 0; i--)
            {
                if (input[i] == '\\' || input[i] == '/')
                {
                    // The returned name includes its leading separator, e.g. \a.vgi.
                    return input.Substring(i);
                }

            }
            return input;
        }

        public static void PersistInFile(String path, List<int> vals)
        {
            StreamWriter f = new StreamWriter(path);
            foreach (int c in vals)
                f.WriteLine(c);
            f.Flush();
            f.Close();
        }


    }





}

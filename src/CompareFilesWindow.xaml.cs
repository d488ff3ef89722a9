/*
 * Compares two sets of files pair by pair and shows one statistics row per pair in a data grid.
 * Each pick button stores a whole multi-selection in path1 or path2. The compare button clears the
 * old results and starts a BackgroundWorker whose DoWork pairs the files by index, runs
 * CompareVGIs on each pair and appends a CompareStats row to resultData. The grid is bound to
 * resultData only in the completion handler, so the list is filled off the UI thread while nothing
 * displays it.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CyroTo
{
    public partial class CompareFilesWindow : Window
    {
        /// <summary>
        /// These hold the full selections, and pairs are formed by array position, so the order in
        /// which the dialog returns the files decides which files are compared.
        /// </summary>
        String[] path1 = null;
        String[] path2 = null;
        List<CompareStats> resultData;
        public CompareFilesWindow()
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            resultData = new List<CompareStats>();
            InitializeComponent();
        }

        #region Events

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".vgi";
            dlg.Filter = "VGI |*.vgi|STX|*.stx|Text files|*.txt|All files|*.*";
            dlg.Multiselect = true;

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                path1 = dlg.FileNames;

                // Only the first selected file is shown, cut to its last three path segments, e.g.
                // C:\a\b\c\d.vgi becomes ..\b\c\d.vgi.
                textBox1.Text = Helpers.shorthandPath(path1[0], 3);
            }
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.DefaultExt = ".vgi";
            dlg.Filter = "VGI |*.vgi|STX|*.stx|Text files|*.txt|All files|*.*";
            dlg.Multiselect = true;

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                path2 = dlg.FileNames;
                textBox2.Text = Helpers.shorthandPath(path2[0], 3);
            }
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            if (path1 == null || path2 == null) return;
            // Detaching the grid first makes the reassignment at completion a real change, since a
            // plain List raises no change notifications and the same instance is reused.
            dataGrid.ItemsSource = null;
            resultData.Clear();

            BackgroundWorker workerCompare = new BackgroundWorker();
            workerCompare.RunWorkerCompleted += worker_RunWorkerCompleted;
            workerCompare.DoWork += worker_DoWork;

            progressBar.Visibility = Visibility.Visible;
            // No second run starts until this one completes.
            button3.IsEnabled = false;
            workerCompare.RunWorkerAsync();


        }
        #endregion
        #region Compute

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Extra files in the longer selection are ignored: with 3 and 5 files, only indices 0
            // to 2 are compared.
            int min = path1.Length <= path2.Length ? path1.Length : path2.Length;
            for (int i = 0; i < min; i++)
            {
                CompareVGIs compare = new CompareVGIs(path1[i], path2[i]);
                CompareStats st = new CompareStats();
                st.Priemerna = Math.Round(compare.AVG_DEVIATION, 4);
                st.Rovnake = compare.SAME;
                st.Rozne = compare.DIFFERENT;
                st.Maximum = Math.Round(compare.MAXIMUMDIFF, 3);

                st.Prva_cesta = Helpers.fileName(path1[i]);
                st.Druha_cesta = Helpers.fileName(path2[i]);
                    
                // VALUES must hold at least three counts; addVal reads indices 0, 1 and 2 into the
                // 1 cm, 2 cm and larger deviation columns.
                st.addVal(compare.VALUES);

                resultData.Add(st);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs on the UI thread after DoWork has finished, so binding here is the first
            // time the grid reads the list.
            dataGrid.ItemsSource = resultData;

            progressBar.Visibility = Visibility.Hidden;
            button3.IsEnabled = true;
            // A pair that throws stops the run, and the grid shows only the pairs before it.
            if (e.Error != null)
                MessageBox.Show("Porovnanie sa prerušilo: " + e.Error.Message, "CHYBA");
        }
        #endregion


    }

    /// <summary>
    /// One grid row: the deviation statistics for one compared pair plus the names of both files
    /// from Helpers.fileName, which keeps the leading separator.
    /// </summary>
    public class CompareStats
    {
        decimal avg;
        public decimal Priemerna
        {
            get { return avg; }
            set { avg = value; }
        }

        int same;
        public int Rovnake
        {
            get { return same; }
            set { same = value; }
        }

        int different;
        public int Rozne
        {
            get { return different; }
            set { different = value; }
        }

        decimal max;
        public decimal Maximum
        {
            get { return max; }
            set { max = value; }
        }

        int oneCm;
        public int Odchyl_1cm
        {
            get { return oneCm; }
            set { oneCm = value; }
        }

        int twoCm;
        public int Odchyl_2cm
        {
            get { return twoCm; }
            set { twoCm = value; }
        }

        int moreCm;
        public int Odchyl_viac_cm
        {
            get { return moreCm; }
            set { moreCm = value; }
        }

        string path1;
        public string Prva_cesta
        {
            get { return path1; }
            set { path1 = value; }
        }

        string path2;
        public string Druha_cesta
        {
            get { return path2; }
            set { path2 = value; }
        }

        public void addVal(List<int> list)
        {
            Odchyl_1cm = list[0];
            Odchyl_2cm = list[1];
            Odchyl_viac_cm = list[2];
        }

    }



}

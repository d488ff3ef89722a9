/*
 * Transforms a batch of selected files into output files through a Worker built over an
 * InterpolationGrid, and reports the outcome in a notification box. The grid is created once when
 * the window loads. Each run creates a fresh Worker over it, resets the counters and starts a
 * BackgroundWorker whose DoWork calls Compute. Compute walks inputPaths, picks the output suffix
 * and transform flag from the combo box index, and accumulates counts and error lines in fields.
 * The completion handler, back on the UI thread, turns these into the Notification text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CyroTo.Help;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Linq;

namespace CyroTo
{
    /// <summary>
    /// Interaction logic for FirstWindow.xaml
    /// </summary>
    public partial class FirstWindow : Window, INotifyPropertyChanged
    {
        #region Notification property section and initialization
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// This can be set from any thread: the text box update is queued through the dispatcher,
        /// while the field and the change event are updated at once. So the getter already returns
        /// the new value before the box shows it, which the chained appends in the completion
        /// handler depend on.
        /// </summary>
        public string Notification
        {
            get { return notification; }
            set
            {
                this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (System.Action)(() => { this.notificationBox.Text = value; }));
                notification = value;
                RaisePropertyChanged(new PropertyChangedEventArgs("Notification"));
            }
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs args)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, args);
        }
        #endregion
        Worker w;
        List<int> errors;
        String inputPath = "";
        String[] inputPaths = null;
        String outputPath = "";
        int success = 0;
        int withError = 0;
        String errorMessages = "";
        InterpolationGrid ig;
        int typeOfTransform=0;
        String notification = "";
        DateTime startTransform;
        public FirstWindow()
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            InitializeComponent();
            this.DataContext = this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // button3_Click passes this grid to each new Worker, so a run relies on Loaded having
            // fired first.
            ig = new InterpolationGrid();
            this.DataContext = this;
        }

        private void inputFileButton_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.DefaultExt = ".vgi";
            dlg.Filter = "VGI |*.vgi|STX|*.stx|Text files|*.txt|All files|*.*";

            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                // FileName is the first of FileNames; it only drives the displayed path and the
                // default output folder, while every path in inputPaths is transformed.
                inputPath = dlg.FileName;
                inputPaths = dlg.FileNames;
                FileChooserInput.Text = Helpers.shorthandPath(inputPath, 2);
                // Picking inputs resets the output folder to the first file's folder, replacing
                // any folder chosen earlier.
                outputPath = Helpers.folderPath(inputPath);
                FileChooserOutput.Text = Helpers.shorthandPath(outputPath, 2);
            }
        }

        private void outputFileButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();

            if (inputPath == "")
                dlg.SelectedPath = Environment.CurrentDirectory;
            else dlg.SelectedPath = Helpers.folderPath(inputPath);
            System.Windows.Forms.DialogResult result = dlg.ShowDialog();

            // Only OK changes the output folder; on cancel the folder chosen before stays.
            if (result == System.Windows.Forms.DialogResult.OK)
                outputPath = dlg.SelectedPath;

            FileChooserOutput.Text = Helpers.shorthandPath(outputPath, 2);
        }

        void Compute()
        {
            String ciel;
            foreach(String input in inputPaths)
            {
                // fileName keeps its leading separator and folderPath drops the trailing one, so
                // they join cleanly: C:\data\a.vgi with index 0 gives C:\data\a_JTSK.vgi. Index 0
                // selects the _JTSK suffix and passes true to TransformFile; any other index
                // selects _JTSK03 and false.
                ciel = outputPath + Helpers.getOutputPath(Helpers.fileName(input), typeOfTransform == 0 ? "_JTSK" : "_JTSK03");
                errors = w.TransformFile(input, ciel, typeOfTransform == 0);
                // Repeated line numbers collapse so each bad line is reported once, and a file
                // with any errors counts once in withError.
                errors = errors.Distinct().ToList();
                if (errors.Count == 0)
                {
                    success++;
                }
                else
                {
                    withError++;
                    foreach (int i in errors)
                    {
                        errorMessages = errorMessages + "CHYBA: " + Helpers.fileName(input) + " riadok: " + i + " súradnica mimo mriežky \n";
                    }
                }
            }
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            notificationBox.Text = "";
            w = new Worker(ig);
            // Counters and messages are reset before each run, so the report covers only this
            // click.
            success = 0;
            withError = 0;
            errorMessages = "";
            if (inputPaths != null && inputPaths.Length > 0)
            {
                #region worker
                startTransform = DateTime.Now;
                BackgroundWorker workerTransform = new BackgroundWorker();
                workerTransform.RunWorkerCompleted += worker_RunWorkerCompleted;
                workerTransform.DoWork += worker_DoWork;

                LoaderBar.Visibility = Visibility.Visible;
                // No second run starts until this one completes.
                button3.IsEnabled = false;
                workerTransform.RunWorkerAsync();
                #endregion
            }
            else
            {
                Notification = "Chybne zadané cesty k súborom.";
            }
        }
        #region compute thread
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            Compute();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            LoaderBar.Visibility = Visibility.Hidden;
            button3.IsEnabled = true;
            Notification = "Úspešne transformované súbory: " + success + "\n";
            Notification = Notification + "Transformované súbory s chybami: " + withError + "\n\n";
            // Elapsed milliseconds become seconds to three decimals, e.g. 1534 ms is shown as
            // 1.534s.
            Notification = Notification + "Výpočet trval: " + Math.Round((DateTime.Now - startTransform).TotalMilliseconds / 1000, 3) +"s\n\n";
            Notification = Notification + errorMessages;
            // A file that throws stops the run, and the counts above cover only the files before it.
            if (e.Error != null)
                Notification = Notification + "CHYBA: transformácia sa prerušila: " + e.Error.Message + "\n";
        }

        #endregion

        private void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // With no selection, SelectedIndex is -1, which Compute treats like any non-zero
            // index.
            typeOfTransform = comboBox1.SelectedIndex;
        }

        #region MENU CLICK
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            CompareFilesWindow dlg = new CompareFilesWindow();
            dlg.Show();
        }

        private void aboutProgram(object sender, RoutedEventArgs e)
        {
            AboutWindow window = new AboutWindow();
            window.Show();
        }

        private void pomoc_Click(object sender, RoutedEventArgs e)
        {
            HelpMainWindow help = new HelpMainWindow();
            help.Show();
        }
        #endregion

    }
}

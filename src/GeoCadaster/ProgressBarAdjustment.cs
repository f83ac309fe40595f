/*
 * Modal dialog that runs the adjustment on a background thread and shows its progress. The
 * constructor takes the bar's maximum from the first item of the script's list and prepares the
 * thread. Shown starts the thread, and Run hands the list and the dialog itself to MatrixCalc,
 * which reports through ProgressBarValue and LabelText before the dialog is closed. Off the UI
 * thread these properties call Invoke, so each update waits until the UI thread has applied it.
 * argsOut is written by the worker and read by the caller after the dialog closes.
 */
using Autodesk.AutoCAD.Runtime;
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using System.Threading;

namespace GeoCadaster
{
    public partial class ProgressBarAdjustment : Form
    {
        ResultBuffer argsIn;
        public ResultBuffer argsOut;
        Thread WorkingThread;
        public ProgressBarAdjustment(ResultBuffer args)
        {
            InitializeComponent();
            argsIn = args;
            ProgressBarMaximum = (int)args.AsArray()[0].Value;
            ProgressBarValue = 0;
            // The worker is created here and started when the dialog is shown.
            WorkingThread = new Thread(Run);
            // A background thread does not keep the process alive if the application exits.
            WorkingThread.IsBackground = true;
            LabelText = "מחשב מטריצות  0%";
        }
        public void Run()
        {
            argsOut = new ResultBuffer();
            // MatrixCalc holds on to the dialog to report progress; its result is the list that
            // CalculateLists returns.
            argsOut = new MatrixCalc().MatrixCalcMain(argsIn, this);
            // Close is marshalled from the worker thread to the UI thread.
            Invoke(new Action(Close));
        }
        public int ProgressBarMaximum
        {
            set
            {
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new Action(delegate () { progressBar1.Maximum = value; }));
                }
                else
                {
                    progressBar1.Maximum = value;
                }

            }
        }

        public int ProgressBarValue
        {
            get
            {
                // Off the UI thread the getter answers 0 instead of reading the control.
                if (progressBar1.InvokeRequired)
                {
                    return 0;
                }
                return progressBar1.Value;
            }
            set
            {
                // The value must lie between 0 and Maximum, or the ProgressBar throws;
                // MatrixCalculate scales it so that it never exceeds the maximum.
                if (progressBar1.InvokeRequired)
                {
                    progressBar1.Invoke(new Action(delegate () { progressBar1.Value = value; }));
                }
                else
                {
                    progressBar1.Value = value;
                }
            }
        }

        public string LabelText
        {
            set
            {

                if (InvokeRequired)
                {
                    this.Invoke(new Action(delegate () { label1.Text = value; }));
                }
                else
                {
                    label1.Text = value;
                }
            }
        }

        private void ProgressBarAdjustment_Load(object sender, EventArgs e)
        {
        }
        private void ProgressBarAdjustment_Activated(object sender, EventArgs e)
        {
        }
        private void ProgressBarAdjustment_Shown(object sender, EventArgs e)
        {
            // The worker starts once the dialog shows, so its Close cannot come before ShowDialog.
            WorkingThread.Start();
        }
        private void ProgressBarAdjustment_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}

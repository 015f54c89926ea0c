/*
 * Dialog that runs a package on a background worker and shows its progress. Execute starts the
 * worker, which disables the form, calls the controller's executeRfeFile, turns each known
 * exception type into a message box, and closes the dialog. Progress events arrive on the worker
 * thread and are marshalled to the UI thread before they update the title and bar. Close is also
 * marshalled, so the controller can call it from the worker thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RFE.View
{
    public partial class ProgressDialog : Form
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the model's progress events by GuiController.executeRfeFile. Position 1 marks
        /// the start of a stage and 100 marks its end.
        /// </summary>
        public void statusOperation(int position, int operation)
        {
            // Events are raised on the worker thread; Invoke reruns this call on the UI thread,
            // where controls may be touched.
            if (InvokeRequired)
            {
                Invoke(new Action<int, int>(statusOperation), position, operation);
                return;
            }
            // The first percent labels the stage: read, decrypt, write, matching the order
            // executeRfeFile performs them. Inputs under 100 bytes never report 1, so the title
            // stays unchanged for them.
            if (position == 1)
            {
                switch (operation)
                {
                    case (int)Model.ModelDefines.Operation.BINARY_READ:
                        this.Text = "Status: (1/3) Binary Reading";
                        progressBarStatus.ForeColor = System.Drawing.Color.Red;
                        break;
                    case (int)Model.ModelDefines.Operation.AES_DECRYPT:
                        this.Text = "Status: (2/3) AES decrypting";
                        progressBarStatus.ForeColor = System.Drawing.Color.Yellow;
                        break;
                    case (int)Model.ModelDefines.Operation.BINARY_WRITE:
                        this.Text = "Status: (3/3) Binary Writting";
                        progressBarStatus.ForeColor = System.Drawing.Color.Red;
                        break;
                    default:
                        break;
                }
                Refresh();
            }
            // Positions can exceed 100 for some lengths; the guard keeps them out of the bar's
            // range.
            if (position <= 100)
            {
                progressBarStatus.Value = position;
            }
            // At the end of each stage the title and bar are reset for the next stage.
            if (position == 100)
            {
                this.Text = "Status:";
                progressBarStatus.Value = 0;
                progressBarStatus.ForeColor = System.Drawing.SystemColors.Highlight;
                Refresh();
            }
        }

        /// <summary>
        /// Hides Form.Close, so this version runs only through ProgressDialog-typed references such
        /// as the controller's _pgView. It marshals to the UI thread first.
        /// </summary>
        public new void Close()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Close));
                return;
            }
            // Undoes the disable applied at the start of the background work.
            this.Enabled = true;
            base.Close();
        }

        private void ProgressDialog_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the worker thread. Each handler reports one failure class: a missing .rdc, a key
        /// that can't decrypt, file access denied, an account that can't start the process, or
        /// anything else with the full exception text.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // UI changes are invoked on the UI thread. Disabling the form also stops Execute from
            // being clicked again while the worker runs.
            Invoke(new Action(delegate
            {
                this.Enabled = false;
                this.Cursor = Cursors.WaitCursor;
            }));
            try
            {
                Program.Controller.executeRfeFile();
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Ensure it's placed in same folder as the .rfe file", 
                                ".rdc file is missing", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
                this.Close();
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                MessageBox.Show("Please contact your IT department", 
                                "Current AES key cannot decrypt .rfe file", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
                this.Close();
            }
            catch (System.UnauthorizedAccessException)
            {
                MessageBox.Show("You may not have permision to read/write\nor perhaps the file is in use.\nPlease contact your IT department", 
                                "File access problem", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk);
                this.Close();
            }
            catch (System.ComponentModel.Win32Exception)
            {
                MessageBox.Show("User account doesn't exist on this computer\nPlease contact your IT department", 
                                 "User account doesn't exist", 
                                 MessageBoxButtons.OK, 
                                 MessageBoxIcon.Asterisk);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Please contact the developer of this software and send a screendump of this message.\n\n" + ex.ToString(), 
                                "Unhandled Exception", 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Stop);
                this.Close();
            }
            // Skipped when an earlier Close has already disposed the form; otherwise the cursor is
            // restored and the dialog closed.
            if (!this.IsDisposed)
            {
                this.Cursor = Cursors.Default;
                this.Close();
            }
        }

        private void buttonExecute_Click(object sender, EventArgs e)
        {
            // Starts backgroundWorker_DoWork off the UI thread so the dialog can repaint while
            // progress arrives.
            backgroundWorker.RunWorkerAsync();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The button also carries DialogResult.Cancel, so the dialog returns Cancel when shown
            // modally.
            this.Close();
        }
    }
}

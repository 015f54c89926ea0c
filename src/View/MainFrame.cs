/*
 * Handles the main form's events. On load it fills the key fields from the shared controller.
 * Create packs the chosen file with the entered account and comments, Save stores the key fields,
 * and statusOperation turns progress calls into label text and bar position. Each action goes
 * through Program.Controller, so that field must be set before the form loads.
 */
using System;
using System.Windows.Forms;

namespace RFE.View
{
    public partial class MainFrame : Form
    {
        public MainFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The step text is set only at position 1, the bar follows any position up to 100, and
        /// position 100 resets both.
        /// </summary>
        public void statusOperation(int position, int operation)
        {
            if (position == 1)
            {
                switch (operation)
                {
                    case (int)Model.ModelDefines.Operation.BINARY_READ:
                        labelStatus.Text = "Status: (1/3) Binary Reading";
                        break;
                    case (int)Model.ModelDefines.Operation.AES_ENCRYPT:
                        labelStatus.Text = "Status: (2/3) AES encrypting";
                        break;
                    case (int)Model.ModelDefines.Operation.BINARY_WRITE:
                        labelStatus.Text = "Status: (3/3) Binary Writting";
                        break;
                    default:
                        break;
                }
                // Refresh repaints now; a plain Text change waits for the message loop, which
                // stays blocked while fileToRfe runs from the click handler.
                labelStatus.Refresh();
            }
            // Positions above 100 are ignored, but a negative one would throw, because the bar's
            // minimum is 0.
            if (position <= 100)
            {
                progressBarStatus.Value = position;
            }
            // Example: a call with 100 first sets the bar to 100, then this block clears it to 0
            // and restores the idle label.
            if (position == 100)
            {
                labelStatus.Text = "Status:";
                progressBarStatus.Value = 0;
                labelStatus.Refresh();
            }
        }

        private void MainFrame_Load(object sender, EventArgs e)
        {
            textBoxAesKey.Text = Program.Controller.getAESKey();
            textBoxDerBytes.Text = Program.Controller.getDerBytes();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                textBoxFile.Text = openFileDialog.FileName;
            }
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            String domain = null;
            // An empty domain box is passed on as null, not as an empty string.
            if (textBoxDomain.Text.Length != 0)
            {
                domain = textBoxDomain.Text;
            }
            // The default cursor comes back after the try, because the last catch takes every
            // remaining exception.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Program.Controller.fileToRfe(textBoxUser.Text,
                                             textBoxPassword.Text,
                                             domain,
                                             textBoxFile.Text,
                                             textBoxComments.Text);
                labelStatus.Text = "Status: .rdc and .rfe files created";
            }
            catch (ArgumentException)
            {
                // Any ArgumentException from packing is reported as no file chosen, such as an
                // empty path.
                MessageBox.Show("Choose the file to pack first",
                                "No file chosen",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            catch (System.IO.FileNotFoundException)
            {
                MessageBox.Show("Choose a file that exists",
                                "File is missing",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            catch (System.UnauthorizedAccessException)
            {
                MessageBox.Show("You may not have permision to read/write\nor perhaps the file is in use.\nPlease contact your IT department",
                                "File access problem",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // This general catch must stay last, since C# rejects a catch that follows a more
                // general one.
                MessageBox.Show("Please contact the developer of this software and send a screendump of this message.\n\n" + ex.ToString(),
                                "Unhandled Exception",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
            }
            this.Cursor = Cursors.Default;
        }

        private void buttonSaveKey_Click(object sender, EventArgs e)
        {
            // The next fileToRfe encrypts with these values, as the tests check.
            Program.Controller.setAESKey(textBoxAesKey.Text);
            Program.Controller.setDerBytes(textBoxDerBytes.Text);
            labelStatus.Text = "Status: AES key saved";
        }
    }
}

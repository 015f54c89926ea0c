/*
 * Coordinates the view forms with the model classes for two tasks: packaging a chosen file and its
 * account details into encrypted .rdc and .rfe files, and executing a packaged .rfe file. One
 * shared AES and BinaryFile pair is passed into each short-lived FileToRfe or RfeToFile model, and
 * their progress events are wired to the active form for the length of one call. The AES key and
 * salt text are read from and saved to the application's persisted settings, which both models
 * read again when they run.
 */
using System;
using RFE.Model;
using RFE.View;

namespace RFE.Controller
{
    public class GuiController
    {
        private AES _aes;
        private BinaryFile _bf;
        private MD5Checksum _md5;
        private FileToRfe _modelFtr;
        private MainFrame _view;
        private RfeToFile _modelRtf;
        private ProgressDialog _pgView;
        private String _filepath;

        /// <summary>
        /// Creation-mode constructor: fileToRfe needs _view, so it only works on an instance built
        /// here.
        /// </summary>
        public GuiController(MainFrame view)
        {
            _bf = new BinaryFile();
            _aes = new AES();
            _md5 = new MD5Checksum();
            _view = view;
        }

        /// <summary>
        /// Execution-mode constructor: executeRfeFile needs _pgView and _filepath, so it only works
        /// on an instance built here.
        /// </summary>
        public GuiController(ProgressDialog pgView, String filepath)
        {
            _bf = new BinaryFile();
            _aes = new AES();
            _md5 = new MD5Checksum();
            _pgView = pgView;
            _filepath = filepath;
        }

        public MainFrame View
        {
            get {return _view;}
        }

        public String getAESKey()
        {
            RFE.Properties.Settings settings = RFE.Properties.Settings.Default;
            return settings.AesPassword;
        }

        /// <summary>
        /// Save persists the key, so later FileToRfe and RfeToFile objects pick it up when they
        /// read Settings.Default.
        /// </summary>
        public void setAESKey(String str)
        {
            RFE.Properties.Settings settings = RFE.Properties.Settings.Default;
            settings.AesPassword = str;
            settings.Save();
        }

        public String getDerBytes()
        {
            RFE.Properties.Settings settings = RFE.Properties.Settings.Default;
            return settings.DerBytes;
        }

        public void setDerBytes(String str)
        {
            RFE.Properties.Settings settings = RFE.Properties.Settings.Default;
            settings.DerBytes = str;
            settings.Save();
        }

        public void fileToRfe(String user, 
                              String password, 
                              String domain, 
                              String filepath, 
                              String comments)
        {
            _modelFtr = new FileToRfe(_aes, _bf, _md5);
            // Subscribing before the Filepath setter runs matters, because that setter already
            // reads the whole file and raises read progress.
            _bf.EventBinaryProgress += _view.statusOperation;
            _aes.EventAesProgress += _view.statusOperation;
            try
            {
                _modelFtr.User = user;
                _modelFtr.Password = password;
                _modelFtr.Domain = domain;
                _modelFtr.Filepath = filepath;
                _modelFtr.Comments = comments;
                _modelFtr.createRfeFile();
            }
            finally
            {
                // Unsubscribing in finally keeps the shared _bf and _aes from piling up duplicate
                // handlers across repeated calls, even when creation throws.
                _bf.EventBinaryProgress -= _view.statusOperation;
                _aes.EventAesProgress -= _view.statusOperation;
            }
            _modelFtr = null;
    }

        public void executeRfeFile()
        {
            _modelRtf = new RfeToFile(_aes, _bf, _md5);
            // Read, decrypt and write progress from the model reach the dialog through these
            // handlers.
            _bf.EventBinaryProgress += _pgView.statusOperation;
            _aes.EventAesProgress += _pgView.statusOperation;
            try
            {
                _modelRtf.executeRfeFile(_filepath);
            }
            finally
            {
                _bf.EventBinaryProgress -= _pgView.statusOperation;
                _aes.EventAesProgress -= _pgView.statusOperation;
            }
            _modelRtf = null;
            // Reached only when executeRfeFile returns normally; on an exception the dialog's own
            // catch blocks close it.
            this._pgView.Close();
        }
    }
}

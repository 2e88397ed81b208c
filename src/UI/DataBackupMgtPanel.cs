using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GARDENIA.Comm;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;
using GARDENIA.Tools;

namespace GARDENIA.UI
{
    /// <summary>
    /// Lists the factory modes of the current device model and the user's backup files in its
    /// mode folder (see DataBackup). Saves the current data as a backup, imports a file into the
    /// folder, loads a listed entry into the device (or only into the program when offline), opens
    /// the folder and deletes backups.
    /// </summary>
    public class DataBackupMgtPanel : gtUserControl
    {
        private static readonly Misc.Localization localization = Misc.Config.GetInstance().localization;
        private const string Caption = "GARDENIA";

        private MController mController;
        private EventBus mainEventBus;
        private DataBackup dataBackup;
        private readonly System.Threading.SynchronizationContext syncContext = System.Threading.SynchronizationContext.Current;

        private readonly ListView listData = new ListView();
        private readonly gtLabel lblFileName = new gtLabel();
        private readonly TextBox txtFileName = new TextBox();
        private readonly gtButton btnSave, btnLoad, btnLoadData, btnOpenFileLocation, btnDelete;

        public DataBackupMgtPanel()
        {
            listData.BackColor = Color.FromArgb(32, 32, 32);
            listData.ForeColor = Color.LightGray;
            listData.BorderStyle = BorderStyle.FixedSingle;
            listData.View = View.Details;
            listData.FullRowSelect = true;
            listData.MultiSelect = false;
            listData.HideSelection = false;
            listData.Location = new Point(12, 28);
            listData.Size = new Size(554, 234);
            listData.Columns.Add(string.Empty, 60);
            listData.Columns.Add(string.Empty, 160);
            listData.Columns.Add(string.Empty, 310);
            Controls.Add(listData);

            lblFileName.alignment = gtLabel.AlignMent.Left;
            lblFileName.BackColor = Color.Transparent;
            lblFileName.Location = new Point(12, 272);
            lblFileName.Size = new Size(130, 23);
            Controls.Add(lblFileName);
            txtFileName.Location = new Point(146, 270);
            txtFileName.Size = new Size(420, 23);
            Controls.Add(txtFileName);

            btnSave = CreateButton(0);
            btnLoad = CreateButton(1);
            btnLoadData = CreateButton(2);
            btnOpenFileLocation = CreateButton(3);
            btnDelete = CreateButton(4);
        }

        private gtButton CreateButton(int row)
        {
            var btn = new gtButton();
            btn.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            btn.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            btn.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            btn.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            btn.isStretch = true;
            btn.BackColor = Color.Transparent;
            btn.ForeColor = Color.LightGray;
            btn.Location = new Point(576, 28 + row * 40);
            btn.Size = new Size(136, 30);
            btn.Click += button_Click;
            Controls.Add(btn);
            return btn;
        }

        public void Binding(MController mController_, EventBus eventBus_)
        {
            Close();
            mController = mController_;
            mainEventBus = eventBus_;
            mController.controllerEvent.RegisterHandler(CommEventHandler);
            UpdateUIFromData();
        }

        private void CommEventHandler(object sender, EventBusArgs e)
        {
            if (e.type == EventType.CommStateChanged)
            {
                syncContext.Post(CommStateChanged, e);
            }
        }

        /// <summary>
        /// No loading while connecting; a new connection may have changed the device model and so
        /// the backup folder.
        /// </summary>
        private void CommStateChanged(object state)
        {
            btnLoadData.Enabled = mController.commState != CommState.Connecting;
            if (mController.commState == CommState.Connected)
            {
                UpdateUIFromData();
            }
        }

        /// <summary>
        /// Rereads the backup folder of the current device model, newest file first.
        /// </summary>
        public void UpdateUIFromData()
        {
            dataBackup = new DataBackup(mController.mEffectorModel.currModelType, Program.startupPath);
            dataBackup.nameList.Clear();
            if (Directory.Exists(dataBackup.GetModeDir()))
            {
                dataBackup.nameList.AddRange(Directory.GetFiles(dataBackup.GetModeDir(), "*" + DataBackup.BackupFileExtensionName)
                    .OrderByDescending(File.GetLastWriteTime).Select(Path.GetFileNameWithoutExtension));
            }
            UpdateList();
        }

        private void UpdateList()
        {
            listData.BeginUpdate();
            listData.Items.Clear();
            foreach (var pair in GetFactoryModeList(mController.mEffectorModel.currModel))
            {
                AddItem(localization["panelSystem.dataBackupMgt.factoryMode"], new MFactoryModeProvider(pair.Key, pair.Value));
            }
            foreach (string name in dataBackup.nameList)
            {
                AddItem(localization["panelSystem.dataBackupMgt.customerData"], new MCustomModeProvider(name, dataBackup.GetModeFileFullPath(name)));
            }
            listData.EndUpdate();
        }

        private void AddItem(string dataName, MEffectorModeDataProvider provider)
        {
            var item = new ListViewItem(new[] { (listData.Items.Count + 1).ToString(), dataName, provider.name });
            item.Tag = provider;
            listData.Items.Add(item);
        }

        private static Dictionary<string, byte[]> GetFactoryModeList(DeviceModel model)
        {
            switch (model)
            {
                case DeviceModel.VHi: return FactoryModeData.vhiFactoryModeList;
                case DeviceModel.V0: return FactoryModeData.v0FactoryModeList;
                case DeviceModel.V5: return FactoryModeData.v5FactoryModeList;
                case DeviceModel.E300: return FactoryModeData.e300FactoryModeList;
                case DeviceModel.M5Pro: return FactoryModeData.m5ProFactoryModeList;
                case DeviceModel.A100: return FactoryModeData.a100FactoryModeList;
                default: return new Dictionary<string, byte[]>();
            }
        }

        private MEffectorModeDataProvider selectedItem
        {
            get { return listData.SelectedItems.Count > 0 ? listData.SelectedItems[0].Tag as MEffectorModeDataProvider : null; }
        }

        private DialogResult ShowMessage(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return gtMessageBox.ShowMessage(FindForm(), text, Caption, buttons, icon);
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (sender.Equals(btnSave)) SaveData();
            else if (sender.Equals(btnLoad)) ImportFile();
            else if (sender.Equals(btnLoadData)) LoadData(selectedItem);
            else if (sender.Equals(btnOpenFileLocation)) OpenFileLocation(selectedItem as MCustomModeProvider);
            else if (sender.Equals(btnDelete)) DeleteFile(selectedItem as MCustomModeProvider);
        }

        private void SaveData()
        {
            string name = txtFileName.Text.Trim();
            if (name.Length == 0)
            {
                return;
            }
            if (mController.currEffectorModel.dataIsPrivate)
            {
                ShowMessage(localization["panelSystem.dataBackupMgt.dataIsEncryptedAndCannotBeExported"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string path = dataBackup.GetModeFileFullPath(name);
            if (File.Exists(path) && ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.askForSaveAndOverwriteFile"], name),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(dataBackup.GetModeDir());
                mController.SeralizeCurrEffectorModelToFile(path);
            }
            catch (Exception exp)
            {
                ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.failedToSaveFile"], exp.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AddNameToTop(name);
        }

        /// <summary>
        /// Copies a readable data file chosen by the user into the backup folder.
        /// </summary>
        private void ImportFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*" + DataBackup.BackupFileExtensionName + "|*" + DataBackup.BackupFileExtensionName;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            if (!string.Equals(Path.GetExtension(ofd.FileName), DataBackup.BackupFileExtensionName, StringComparison.OrdinalIgnoreCase))
            {
                ShowMessage(localization["panelSystem.dataBackupMgt.fileTypeError"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                mController.mEffectorSeralizer.DeseralizeToCurrEffectorFromFile(ofd.FileName, false);
            }
            catch (Exception)
            {
                ShowMessage(localization["panelSystem.dataBackupMgt.fileDataError"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            string name = Path.GetFileNameWithoutExtension(ofd.FileName);
            string path = dataBackup.GetModeFileFullPath(name);
            if (File.Exists(path) && ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.askForSaveAndOverwriteFile"], name),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                Directory.CreateDirectory(dataBackup.GetModeDir());
                File.Copy(ofd.FileName, path, true);
            }
            catch (Exception exp)
            {
                ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.failedToCopyFile"], exp.Message), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            AddNameToTop(name);
        }

        private void AddNameToTop(string name)
        {
            dataBackup.nameList.Remove(name);
            dataBackup.nameList.Insert(0, name);
            UpdateList();
        }

        /// <summary>
        /// Connected: the data is sent to the device. Offline: it replaces the program's data only.
        /// </summary>
        private void LoadData(MEffectorModeDataProvider provider)
        {
            if (provider == null)
            {
                return;
            }
            var custom = provider as MCustomModeProvider;
            if (custom != null && !File.Exists(custom.path))
            {
                ShowMessage(localization["panelSystem.dataBackupMgt.failedToLoadDataAndFileNotExist"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            EffectorModelBase tempEffectorModel = mController.currEffector.effectorModel;
            try
            {
                tempEffectorModel.InitTempModel();
                tempEffectorModel = provider.Deseralize(mController.mEffectorSeralizer);
            }
            catch (Exception)
            {
                ShowMessage(localization["panelSystem.dataBackupMgt.failedToLoadDataAndFileDataError"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (mController.isConnected)
            {
                if (ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.askForLoadAndOverwriteData"], provider.name),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    mainEventBus.NotifyObeserver(new UploadDataToDeviceArgs(tempEffectorModel));
                }
            }
            else if (ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.askForContinueLoadingData"], provider.name),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                mController.currEffector.effectorModel.CopyFrom(tempEffectorModel, false);
                mController.currEffector.effectorModel.InitFreqRespAndEQGraphic();
                mainEventBus.NotifyObeserver(new UpdateUIFromDataArgs());
            }
        }

        /// <summary>
        /// Shows the selected backup file, or the backup folder when no backup is selected.
        /// </summary>
        private void OpenFileLocation(MCustomModeProvider custom)
        {
            if (custom == null)
            {
                Directory.CreateDirectory(dataBackup.GetModeDir());
                FileHelper.OpenDirectory(dataBackup.GetModeDir());
            }
            else if (!FileHelper.OpenFileLocation(custom.path) && !File.Exists(custom.path)
                && ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.fileNotExist"], custom.name),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                dataBackup.nameList.Remove(custom.name);
                UpdateList();
            }
        }

        private void DeleteFile(MCustomModeProvider custom)
        {
            if (custom == null || ShowMessage(string.Format(localization["panelSystem.dataBackupMgt.askForDeleteBackupFile"], custom.name),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            try
            {
                File.Delete(custom.path);
            }
            catch (Exception exp)
            {
                ShowMessage(exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            dataBackup.nameList.Remove(custom.name);
            UpdateList();
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Keys typed into the file name stay there and do not reach the main window's shortcuts.
            if (this.txtFileName.Focused) return false;
            else return base.ProcessDialogKey(keyData);
        }

        public void UpdateDisplayLanguage()
        {
            title = localization["panelSystem.dataBackupMgt"];
            listData.Columns[0].Text = localization["panelSystem.dataBackupMgt.number"];
            listData.Columns[1].Text = localization["panelSystem.dataBackupMgt.dataName"];
            listData.Columns[2].Text = localization["panelSystem.dataBackupMgt.backupFileName"];
            lblFileName.Text = localization["panelSystem.dataBackupMgt.backupFileName"];
            btnSave.Text = localization["panelSystem.dataBackupMgt.save"];
            btnLoad.Text = localization["panelSystem.dataBackupMgt.load"];
            btnLoadData.Text = localization["panelSystem.dataBackupMgt.loadData"];
            btnOpenFileLocation.Text = localization["panelSystem.dataBackupMgt.openFileLocation"];
            btnDelete.Text = localization["panelSystem.dataBackupMgt.delete"];
        }

        public void Close()
        {
            if (mController != null)
            {
                mController.controllerEvent.RemoveHandler(CommEventHandler);
            }
        }
    }
}

/*
 * Builds a settings dialog whose controls write straight into the shared Config singleton, so
 * every change is live before anything is saved. UpdateUI copies Config into the controls. The
 * change handlers copy the controls back into Config, and the updating flag keeps UpdateUI's own
 * writes from echoing. Method check boxes update a bit mask, other choices apply as soon as they
 * change, and address and port boxes apply only when focus leaves them. Restore resets Config and
 * redraws. Closing the form applies the addresses once more and writes the file.
 */
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using GARDENIA.Misc;

namespace GARDENIA.UI
{
    /// <summary>
    /// Edits the communication settings of Config in place; closing the form writes the file.
    /// </summary>
    public class FormCommSettings : Form
    {
        /// <summary>
        /// Both fields hold the process-wide Config, so edits made here are seen at once by any
        /// other code that reads it.
        /// </summary>
        private Config config = Config.GetInstance();
        private Localization localization = Config.GetInstance().localization;

        private RadioButton rdoAutoConnectionOn = new RadioButton();
        private RadioButton rdoAutoConnectionOff = new RadioButton();
        private CheckBox chkUSB = new CheckBox();
        private CheckBox chkRS232 = new CheckBox();
        private CheckBox chkUDP = new CheckBox();
        private CheckBox chkTCP = new CheckBox();
        private ComboBox cmbSerialPort = new ComboBox();
        private RadioButton rdoSpAutoMode = new RadioButton();
        private RadioButton rdoSpManualMode = new RadioButton();
        private ComboBox cmbCommRetries = new ComboBox();
        private TextBox txtUdpIP = new TextBox();
        private TextBox txtUdpPort = new TextBox();
        private TextBox txtTcpIP = new TextBox();
        private TextBox txtTcpPort = new TextBox();

        /// <summary>
        /// Top of the next row, which AddRow moves down by 34 px. The seven rows start at 12, 46, …
        /// 216, so the last one ends above the buttons at y 280.
        /// </summary>
        private int rowTop = 12;
        // Set while UpdateUI writes the controls, so their change handlers leave Config alone.
        private bool updating;

        public FormCommSettings()
        {
            this.Text = localization["formCommSettings"];
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(560, 320);

            rdoAutoConnectionOn.Text = localization["formCommSettings.on"];
            rdoAutoConnectionOff.Text = localization["formCommSettings.off"];
            rdoSpAutoMode.Text = localization["formCommSettings.autoMode"];
            rdoSpManualMode.Text = localization["formCommSettings.manualMode"];
            // Each box keeps its ConnectionMethod in Tag so one handler serves all four. These
            // handlers are hooked before UpdateUI runs, so they depend on the updating guard.
            InitMethodCheckBox(chkUSB, "USB", ConnectionMethod.USB);
            InitMethodCheckBox(chkRS232, "RS232", ConnectionMethod.RS232);
            InitMethodCheckBox(chkUDP, "UDP", ConnectionMethod.UDP);
            InitMethodCheckBox(chkTCP, "TCP", ConnectionMethod.TCP);

            // Config accepts only "COM" plus a number that fits in a byte.
            cmbSerialPort.DropDownStyle = ComboBoxStyle.DropDownList;
            // The list holds COM1 … COM255, so item i - 1 is port i, and only a port name in this
            // list can be selected.
            for (int i = 1; i <= byte.MaxValue; i++)
            {
                cmbSerialPort.Items.Add(Config.comPortPrefix + i);
            }
            cmbCommRetries.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCommRetries.Width = 60;
            // The item index equals the retry count (item 0 is "0"), which lets control_Changed
            // store SelectedIndex directly as commRetries.
            for (int i = 0; i <= Config.MaxCommRetries; i++)
            {
                cmbCommRetries.Items.Add(i.ToString());
            }
            txtUdpIP.Width = txtTcpIP.Width = 130;
            txtUdpPort.Width = txtTcpPort.Width = 60;

            AddRow(localization["formCommSettings.autoConnection"], rdoAutoConnectionOn, rdoAutoConnectionOff);
            AddRow(localization["formCommSettings.commMethod"], chkUSB, chkRS232, chkUDP, chkTCP);
            AddRow(localization["formCommSettings.defaultSerialPort"], cmbSerialPort);
            AddRow(localization["formCommSettings.serialPortManualMode"], rdoSpAutoMode, rdoSpManualMode);
            AddRow(localization["formCommSettings.commRetransmission"], cmbCommRetries);
            AddRow("UDP " + localization["formCommSettings.ipAddress"], txtUdpIP, CreateLabel(localization["formCommSettings.port"]), txtUdpPort);
            AddRow("TCP " + localization["formCommSettings.ipAddress"], txtTcpIP, CreateLabel(localization["formCommSettings.port"]), txtTcpPort);

            Button btnRestore = new Button();
            btnRestore.Text = localization["formCommSettings.restoreToDefault"];
            btnRestore.Bounds = new Rectangle(this.ClientSize.Width - 260, this.ClientSize.Height - 40, 120, 28);
            btnRestore.Click += new EventHandler(btnRestore_Click);
            Button btnClose = new Button();
            btnClose.Text = localization["formCommSettings.close"];
            btnClose.Bounds = new Rectangle(this.ClientSize.Width - 132, this.ClientSize.Height - 40, 120, 28);
            btnClose.Click += new EventHandler(btnClose_Click);
            this.Controls.Add(btnRestore);
            this.Controls.Add(btnClose);
            this.CancelButton = btnClose;

            // UpdateUI runs before the handlers below are attached, so filling the controls cannot
            // write back into Config.
            UpdateUI();

            // Only one button of each radio pair is hooked. Because a pair shares a row panel,
            // checking either button also changes this one, so one handler sees both choices.
            rdoAutoConnectionOn.CheckedChanged += new EventHandler(control_Changed);
            rdoSpManualMode.CheckedChanged += new EventHandler(control_Changed);
            cmbSerialPort.SelectedIndexChanged += new EventHandler(control_Changed);
            cmbCommRetries.SelectedIndexChanged += new EventHandler(control_Changed);
            // Addresses are checked only when focus leaves a box, so half-typed text is never
            // parsed while the user types.
            txtUdpIP.Leave += new EventHandler(txtAddress_Leave);
            txtUdpPort.Leave += new EventHandler(txtAddress_Leave);
            txtTcpIP.Leave += new EventHandler(txtAddress_Leave);
            txtTcpPort.Leave += new EventHandler(txtAddress_Leave);
        }

        private void InitMethodCheckBox(CheckBox chk, string text, ConnectionMethod method)
        {
            chk.Text = text;
            chk.Tag = method;
            chk.AutoSize = true;
            chk.CheckedChanged += new EventHandler(chkMethod_CheckedChanged);
        }

        private static Label CreateLabel(string text)
        {
            Label lbl = new Label();
            lbl.Text = text;
            lbl.AutoSize = true;
            lbl.Margin = new Padding(3, 6, 3, 0);
            return lbl;
        }

        // A caption on the left and the row's controls side by side on the right; each row has its
        // own container, so its radio buttons form one group.
        private void AddRow(string caption, params Control[] controls)
        {
            Label lbl = new Label();
            lbl.Text = caption;
            // Captions fill x 12–212. The control panel starts at 216 and is 560 - 228 = 332 px
            // wide, which leaves a 12 px right margin.
            lbl.Bounds = new Rectangle(12, rowTop + 4, 200, 23);
            this.Controls.Add(lbl);

            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.WrapContents = false;
            panel.Bounds = new Rectangle(216, rowTop, this.ClientSize.Width - 228, 30);
            foreach (Control c in controls)
            {
                if (c is RadioButton)
                {
                    c.AutoSize = true;
                }
                panel.Controls.Add(c);
            }
            this.Controls.Add(panel);
            rowTop += 34;
        }

        private void UpdateUI()
        {
            updating = true;
            rdoAutoConnectionOn.Checked = config.isAutoConnection;
            rdoAutoConnectionOff.Checked = !config.isAutoConnection;
            chkUSB.Checked = config.connectionViaUSB;
            chkRS232.Checked = config.connectionViaRS232;
            chkUDP.Checked = config.connectionViaUDP;
            chkTCP.Checked = config.connectionViaTCP;
            // IndexOf gives -1 when the stored port is not in COM1…COM255, which leaves the list
            // with no selection.
            cmbSerialPort.SelectedIndex = cmbSerialPort.Items.IndexOf(config.default_SerialPort);
            rdoSpAutoMode.Checked = !config.isSpManualMode;
            rdoSpManualMode.Checked = config.isSpManualMode;
            // A retry count outside 0…MaxCommRetries shows as no selection instead of throwing.
            cmbCommRetries.SelectedIndex = (config.commRetries >= 0 && config.commRetries < cmbCommRetries.Items.Count) ? config.commRetries : -1;
            txtUdpIP.Text = config.udp_ip;
            txtUdpPort.Text = config.udp_port.ToString();
            txtTcpIP.Text = config.tcp_ip;
            txtTcpPort.Text = config.tcp_port.ToString();
            updating = false;
        }

        private void chkMethod_CheckedChanged(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            CheckBox chk = (CheckBox)sender;
            ConnectionMethod method = (ConnectionMethod)chk.Tag;
            // When Config refuses to drop this method, the tick is put back under the updating
            // flag so the handler does not run again, and a warning is shown.
            if (!chk.Checked && !config.CanBeUncheckedConnectionMethod(method))
            {
                updating = true;
                // The check box is re-ticked while updating is set, so this write does not
                // re-enter the handler.
                chk.Checked = true;
                updating = false;
                gtMessageBox.ShowMessage(this, localization["formCommSettings.selectOneMethodAtLeast"], localization["formCommSettings"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (chk.Checked)
            {
                // connectionMethodIndex is a bit mask. OR sets this method's bits, and AND with
                // their complement clears only those bits, leaving the other methods as they were.
                config.connectionMethodIndex |= (int)method;
            }
            else
            {
                config.connectionMethodIndex &= ~(int)method;
            }
        }

        private void control_Changed(object sender, EventArgs e)
        {
            if (updating)
            {
                return;
            }
            // Every hooked control is read on each change, so any one event brings all four
            // settings up to date.
            config.isAutoConnection = rdoAutoConnectionOn.Checked;
            config.isSpManualMode = rdoSpManualMode.Checked;
            // A list with no selection (index -1) leaves the stored value unchanged.
            if (cmbSerialPort.SelectedIndex >= 0)
            {
                config.default_SerialPort = (string)cmbSerialPort.SelectedItem;
            }
            if (cmbCommRetries.SelectedIndex >= 0)
            {
                config.commRetries = cmbCommRetries.SelectedIndex;
            }
        }

        // Valid addresses and ports go to Config; invalid text is left out.
        private void ApplyAddresses()
        {
            IPAddress addr;
            ushort port;
            // Each field is checked on its own, so a bad IP does not block a good port. For
            // example, a port of "70000" fails ushort parsing and the old port stays.
            if (IPAddress.TryParse(txtUdpIP.Text, out addr))
            {
                // The text the user typed is stored, not the parsed address.
                config.udp_ip = txtUdpIP.Text;
            }
            if (ushort.TryParse(txtUdpPort.Text, out port))
            {
                config.udp_port = port;
            }
            if (IPAddress.TryParse(txtTcpIP.Text, out addr))
            {
                config.tcp_ip = txtTcpIP.Text;
            }
            if (ushort.TryParse(txtTcpPort.Text, out port))
            {
                config.tcp_port = port;
            }
        }

        private void txtAddress_Leave(object sender, EventArgs e)
        {
            ApplyAddresses();
            // Shows the values in force again, which puts back any text that was rejected.
            UpdateUI();
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            // The reset values are shown through UpdateUI, so the method boxes change under the
            // updating flag and do not alter the mask again.
            config.RestoreCommParamToDefault();
            UpdateUI();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Addresses are applied first so that text in a box whose Leave has not run yet is
            // still saved.
            ApplyAddresses();
            // The whole Config goes to the file, including any changes made through the other
            // handlers.
            config.SaveToConfigFile();
            base.OnFormClosed(e);
        }
    }
}

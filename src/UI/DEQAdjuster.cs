using System;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Effectors;

namespace GARDENIA.UI
{
    /// <summary>
    /// Edits one dynamic EQ band: the static EQ through an EQAdjuster, plus bypass, control mode,
    /// threshold, attack, release, ratio and dynamic mode. EQ edits are reported through EQChanged
    /// (sender: the DEQ), the dynamic parameters through DEQParamUpdated.
    /// </summary>
    public class DEQAdjuster : UserControl
    {
        private static readonly Misc.Localization localization = Misc.Config.GetInstance().localization;
        private static readonly DeqParamType[] sliderTypes =
            { DeqParamType.Threshold, DeqParamType.Attack, DeqParamType.Release, DeqParamType.Ratio, DeqParamType.DM };
        private static readonly string[] sliderKeys = { "deq.threshold", "deq.attack", "deq.release", "deq.ratio", "deq.dm" };

        private DEQ deq;
        private MEffectorThreshold effectorThreshold;
        private bool isUpdatingUI;

        private readonly EQAdjuster eqAdjuster = new EQAdjuster();
        private readonly gtCheckBox chkPass = new gtCheckBox();
        private readonly gtLabel lblCM = new gtLabel();
        private readonly gtComboBox cmbCM = new gtComboBox();
        private readonly gtLabel[] sliderLabels = new gtLabel[sliderTypes.Length];
        private readonly HSliderParam[] sliders = new HSliderParam[sliderTypes.Length];

        public event EventHandler<EventArgs> EQChanged;
        public event EventHandler<EventArgs> Activated;
        public event EventHandler<DEQParamUpdatedArgs> DEQParamUpdated;

        public DEQAdjuster()
        {
            BackColor = Color.FromArgb(32, 32, 32);
            Margin = new Padding(0);
            Size = new Size(360, 280);

            eqAdjuster.Location = new Point(4, 4);
            eqAdjuster.EQChanged += (s, e) => { if (EQChanged != null) EQChanged(s, e); };
            eqAdjuster.Activated += (s, e) => { if (Activated != null) Activated(s, e); };
            Controls.Add(eqAdjuster);

            chkPass.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
            chkPass.backHover = global::GARDENIA.Properties.Resources.btn_hover;
            chkPass.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
            chkPass.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
            chkPass.isStretch = true;
            chkPass.ForeColor = Color.LightGray;
            chkPass.Location = new Point(4, 236);
            chkPass.Size = new Size(80, 30);
            chkPass.Text = "DEQ Bypass";
            chkPass.CheckedChanged += chkPass_CheckedChanged;
            Controls.Add(chkPass);

            for (int i = 0; i < sliders.Length; i++)
            {
                sliderLabels[i] = CreateLabel(new Point(92, 8 + i * 34));
                sliders[i] = new HSliderParam();
                sliders[i].BackColor = Color.Transparent;
                sliders[i].backLeftTop = new Point(0, 6);
                sliders[i].Location = new Point(186, 8 + i * 34);
                sliders[i].Size = new Size(170, 23);
                sliders[i].SliderWidth = 100;
                sliders[i].thumbCenterY = 11;
                sliders[i].ThumbEndX = 84;
                sliders[i].ValueChanged += slider_ValueChanged;
                sliders[i].Actived += (s, e) => eqAdjuster.isActive = true;
                Controls.Add(sliders[i]);
            }

            CreateLabel(new Point(92, 8 + sliders.Length * 34), lblCM);
            cmbCM.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCM.Items.AddRange(Enum.GetNames(typeof(DEQControlMode)));
            cmbCM.Location = new Point(186, 8 + sliders.Length * 34);
            cmbCM.Size = new Size(100, 23);
            cmbCM.SelectedIndexChanged += cmbCM_SelectedIndexChanged;
            Controls.Add(cmbCM);
        }

        private gtLabel CreateLabel(Point location, gtLabel label = null)
        {
            label = label ?? new gtLabel();
            label.alignment = gtLabel.AlignMent.Right;
            label.BackColor = Color.Transparent;
            label.ForeColor = Color.LightGray;
            label.Location = location;
            label.Size = new Size(90, 23);
            Controls.Add(label);
            return label;
        }

        public Image activeIndexLabelBackground
        {
            set { eqAdjuster.eqIndexBackgroundActive = value; }
        }

        public Color activeIndexLabelColor
        {
            set { eqAdjuster.activeColor = value; }
        }

        public EQTypeImage eqTypeImage
        {
            set { eqAdjuster.eqTypeImage = value; }
        }

        public Image sliderBackgroundNormal
        {
            set
            {
                foreach (var slider in sliders)
                {
                    slider.backgroundNormal = value;
                }
            }
        }

        public bool isActiveInit
        {
            set { eqAdjuster.isActiveInit = value; }
        }

        public void BindingDEQ(DEQ deq_, MEffectorThreshold effectorThreshold_)
        {
            deq = deq_;
            effectorThreshold = effectorThreshold_;
            eqAdjuster.BindingEQ(deq);
            for (int i = 0; i < sliders.Length; i++)
            {
                if (sliderTypes[i] == DeqParamType.Threshold)
                    sliders[i].Binding(deq.threshold, effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
                else if (sliderTypes[i] == DeqParamType.Attack)
                    sliders[i].Binding(deq.attack, ParamGetLabelHelper.GetAttackLabel, ParamGetIndexHelper.CalcAttackIndexFromText);
                else if (sliderTypes[i] == DeqParamType.Release)
                    sliders[i].Binding(deq.release, ParamGetLabelHelper.GetReleaseLabel, ParamGetIndexHelper.CalcReleaseIndexFromText);
                else if (sliderTypes[i] == DeqParamType.Ratio)
                    sliders[i].Binding(deq.ratio, ParamGetLabelHelper.GetRatioLabel, ParamGetIndexHelper.CalcRatioIndexFromText);
                else
                    sliders[i].Binding(deq.deqDM, index => index.ToString());
            }
            InitDeqCM();
            UpdateEQIsPass();
        }

        public void UpdateEQ()
        {
            eqAdjuster.UpdateUIFromData();
        }

        public void UpdateEQUIFromData()
        {
            eqAdjuster.UpdateUIFromData();
        }

        public void UpdateEQIsPass()
        {
            chkPass.isChecked = deq.isPass;
        }

        public void InitDeqCM()
        {
            isUpdatingUI = true;
            cmbCM.SelectedIndex = (int)deq.dcm;
            isUpdatingUI = false;
        }

        public void UpdateUIFromData()
        {
            if (deq == null)
            {
                return;
            }
            eqAdjuster.UpdateUIFromData();
            sliders[0].ReInitParamLabel(effectorThreshold.GetThresholdLabel, effectorThreshold.CalcThresholdIndexFromText);
            foreach (var slider in sliders)
            {
                slider.UpdateUIFromData();
            }
            InitDeqCM();
            UpdateEQIsPass();
        }

        public void UpdateDisplayLanguage()
        {
            for (int i = 0; i < sliders.Length; i++)
            {
                sliderLabels[i].Text = localization[sliderKeys[i]];
            }
            lblCM.Text = localization["deq.cm"];
        }

        private void OnDEQParamUpdated(DeqParamType type)
        {
            if (deq != null && DEQParamUpdated != null)
            {
                DEQParamUpdated(this, new DEQParamUpdatedArgs(deq, type));
            }
        }

        private void slider_ValueChanged(object sender, EventArgs e)
        {
            OnDEQParamUpdated(sliderTypes[Array.IndexOf(sliders, sender)]);
        }

        private void chkPass_CheckedChanged(object sender, EventArgs e)
        {
            if (deq == null)
            {
                return;
            }
            deq.isPass = chkPass.isChecked;
            OnDEQParamUpdated(DeqParamType.DeqIsPass);
        }

        private void cmbCM_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (deq == null || isUpdatingUI || cmbCM.SelectedIndex < 0)
            {
                return;
            }
            deq.dcm = (DEQControlMode)cmbCM.SelectedIndex;
            OnDEQParamUpdated(DeqParamType.DCM);
        }
    }
}

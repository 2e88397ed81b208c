/*
 * Base panel for the KX mic and music monitor panels. It draws an "EQ" label above an EQ
 * thumbnail, centres both horizontally on load, and re-raises thumbnail clicks as
 * EQThumbnailMouseClick. BindingModule attaches the module and threshold model that subclasses
 * read when building and updating their meters. The virtual members do nothing here and are
 * overridden by each panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI.KX
{
    using GARDENIA.Common;
    using GARDENIA.Effectors;
    using GARDENIA.UI.Controls;

    public partial class KXMonitorModulePanelBase : MContainerControl
    {
        protected const string LimiterLabel = "Limiter";
        private const string eqLabel = "EQ";
        protected const int LayoutLevelTicksY = 96;
        /// <summary>
        /// These work out to 496 and 520: the limiter area starts 400 pixels below the level tick
        /// scale, and its ticks sit 24 pixels further down.
        /// </summary>
        protected const int LayoutLimiterY = LayoutLevelTicksY + 400;
        protected const int LayoutLimiterTicksY = LayoutLimiterY + 24;
        public ModuleBase module { get; private set; }
        public MEffectorThreshold effectorThreshold { get; private set; }

        private DUILabel labelEQ;
        private int maxLevel { get; set; }

        public event EventHandler<EventArgs> EQThumbnailMouseClick;

        public KXMonitorModulePanelBase()
        {
            InitializeComponent();
            this.Font = Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);

            BorderColor = Color.Black;
            BorderWidth = 2F;
        }

        /// <summary>
        /// Set-only and empty here; subclasses override it to switch their meters on and off.
        /// </summary>
        public virtual bool monitorIsON
        {
            set
            {
            }
        }

        protected override void OnInitDuiControls()
        {
            if (labelEQ == null)
            {
                labelEQ = new DUILabel();
                labelEQ.Location = new Point(0, 28);
                labelEQ.Size = new Size(this.Width, 16);
                labelEQ.Font = this.Font;
                labelEQ.Text = eqLabel;
                labelEQ.ForeColor = this.ForeColor;
                labelEQ.Alignment = ContentAlignment.MiddleCenter;
                labelEQ.ShowBackground = false;
                labelEQ.ShowBorder = false;
                labelEQ.BorderColor = Color.Transparent;
                labelEQ.FillColor = Color.Transparent;
                labelEQ.Visible = true;
            }

            AddDuiControl(labelEQ);
        }

        public virtual void DoLevelFreeFall()
        {

        }

        public virtual void UpdateUIFromData()
        {
            eqThumbnail.Invalidate();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        
            if (labelEQ != null)
            {
                labelEQ.Location = new Point((this.Width - labelEQ.Width) / 2, labelEQ.Location.Y);
            }

            // Recomputing x overrides the designer value. For the 128-wide subclass panels and the
            // 86-wide thumbnail this gives (128 - 86) / 2 = 21, the same x their designers set.
            eqThumbnail.Location = new Point((this.Width - eqThumbnail.Width) / 2, eqThumbnail.Location.Y);
        }

        public void BindingModule(ModuleBase module_, MEffectorThreshold effectorThreshold_)
        {
            module = module_;
            effectorThreshold = effectorThreshold_;
            // Dereferences effectorThreshold_, so a null argument throws here, before the
            // thumbnail is bound.
            maxLevel = effectorThreshold.maxLevel;

            eqThumbnail.BindingModule(module_);
        }

        private void eqThumbnail_MouseClick(object sender, MouseEventArgs e)
        {
            // Re-raised with this panel as sender, so handlers learn which panel was clicked
            // rather than receiving the thumbnail.
            if (EQThumbnailMouseClick != null)
            {
                EQThumbnailMouseClick(this, EventArgs.Empty);
            }
        }

        public virtual void UpdateEffectorModel()
        {
        }
    }
}

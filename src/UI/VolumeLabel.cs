/*
 * A parameter label that shows a volume value and, when given a mute flag, toggles that flag on a
 * double-click inside the label area. While muted, canBeChanged is false and the background is
 * painted from muteBack instead of normalBack. Listeners hear of each toggle through MuteChanged.
 * Init must run before UpdateUIFromData, which reads the stored volume parameter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GARDENIA.Core;
using GARDENIA.UI.Utility;
using GARDENIA.Common;

namespace GARDENIA.UI
{
    public class VolumeLabel : ParamLabel
    {
        public Image muteBack { get; set; }
        private ShortParam volumeParam;
        private BoolParam muteParam;
        public event EventHandler<EventArgs> MuteChanged;

        public VolumeLabel()
        {
            isShowUpdownButton = false;
        }

        public void Init(ShortParam volumeParam_, BoolParam muteParam_)
        {
            volumeParam = volumeParam_;
            muteParam = muteParam_;
            // With no mute flag, changes are always allowed; otherwise only while unmuted.
            canBeChanged = muteParam != null ? !muteParam.value : true;

            Init(volumeParam_.max, volumeParam_.v, 
                ParamGetLabelHelper.GetVolumeLabel, null);
        }

        public void UpdateUIFromData()
        {
            initV = volumeParam.v;
        }

        protected override void OnMouseDoubleClick(System.Drawing.Point location)
        {
            if (muteParam == null)
            {
                return;
            }

            if (labelRect.Contains(location))
            {
                muteParam.value = !muteParam.value;
                // Keeps the editing lock in step with the new mute state.
                canBeChanged = !muteParam.value;
                this.UpdateDisplay();
                if (MuteChanged != null)
                {
                    MuteChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void PaintBackground(Graphics g)
        {
            GDIHelper.InitializeGraphics(g);

            // A muted label uses muteBack; a missing mute flag always falls back to normalBack.
            Image bg = (muteParam != null && muteParam.value) ? muteBack : normalBack;
            if (bg != null)
            {
                Rectangle srcRect = new Rectangle(new Point(), bg.Size);
                // Scales the whole image into labelRect.
                g.DrawImage(bg, labelRect, srcRect, GraphicsUnit.Pixel);
            }

            if (Text.Length > 0)
            {
                Rectangle textRect = labelRect;

                TextRenderer.DrawText(g, Text, this.Font, textRect,
                    this.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}

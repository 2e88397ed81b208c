using GARDENIA.Misc;
using GARDENIA.RemoteControl;
using System.ComponentModel;
using System.Windows.Forms;

namespace GARDENIA.UI.RemoteControl
{
    public partial class FormRCSettings : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormRCSettings"/> class.
        /// </summary>
        public FormRCSettings()
        {
            InitializeComponent();
            title.BindingForm(this);
            UpdateDisplayLanguage();
            InitFont();
        }

        #region Fields

        private IContainer components = null;
        private static readonly Localization localization = Config.GetInstance().localization;
        private readonly RCConfig rcConfig = RCClient.config;

        #endregion Fields

        #region Properties

        public new string Text
        {
            get
            {
                return base.Text;
            }

            set
            {
                base.Text = value;

                this.title.Text = value;
            }
        }

        #endregion Properties
    }
}

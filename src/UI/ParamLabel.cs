/*
 * A numeric index picker drawn as a centered text label with optional up and down arrow images on
 * its right edge; the index curr is turned into display text by the getLabel delegate. Callers set
 * it up with Init(max, curr, getLabel, calcIndexFromEditText), after which the mouse wheel, arrow
 * clicks, the v property or an in-place edit change curr. Each of these paths recomputes the arrow
 * enabled states, refreshes Text through UpdateLabel, repaints and raises ValueChanged, while
 * Init, initV, upperLimit and Reset change curr silently. Double-clicking the label opens the
 * hidden text box; Enter commits its text through calcIndexFromEditText when focus leaves, Escape
 * discards it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GARDENIA.UI
{
	public partial class ParamLabel : UserControl
	{
		#region Fields
		/// <summary>
		/// If cancelEditing is true, don't change the value after lost focus. 
		/// For example, if user confirms the text by pressing ENTER, cancelEditing is set to false.
		/// </summary>
		bool cancelEditing = true;
		/// <summary>
		/// Current index; Increase and Decrease keep it between 0 and _upperLimit, while Init
		/// stores its argument as given.
		/// </summary>
		private short curr;
		/// <summary>
		/// Largest index, set only by Init and Reset; upperLimit passes new limits through
		/// ConstrainMax against it.
		/// </summary>
		private short max;
		private short _upperLimit;
		/// <summary>
		/// Maps an index to label text; while it is null UpdateLabel does nothing and the mouse
		/// wheel is ignored.
		/// </summary>
		private GetLabelDelegate getLabel;
		/// <summary>
		/// Turns edited text back into an index; while it is null, double-click editing never
		/// opens.
		/// </summary>
		private CalcIndexFromEditTextDelegate calcIndexFromEditText;

		private bool _isShowUpdownButton = true;
		
		public event EventHandler<EventArgs> ValueChanged = null;

		/// <summary>
		/// Arrow image size in pixels; UpdateControl also takes btnWidth off the label width when
		/// the arrows are shown.
		/// </summary>
		private const int btnWidth = 13;
		private const int btnHeight = 9;
		private static readonly
			Size btnSize = new Size(btnWidth, btnHeight);
		protected Rectangle labelRect = new Rectangle();
		private Rectangle btnUpDestRect = new Rectangle();
		private Rectangle btnDownDestRect= new Rectangle();

		private const int WM_KEYDOWN = 0x100;

		/// <summary>
		/// Gates the user-driven changes (wheel, arrow clicks, hover images, editing, dialog keys);
		/// code can still set v while it is false.
		/// </summary>
		public bool canBeChanged = true;

		#region background images
		private bool _btnUpIsEnabled = true;
		private bool _btnDownIsEnabled = true;

		private Color disabledForeColor = Color.FromArgb(128, 128, 128);

		private Size _upDownSize = new Size(btnWidth, btnHeight);

		protected Image btnUpNormal =
			GARDENIA.Properties.Resources.up_normal;
		protected Image btnUpHover =
			GARDENIA.Properties.Resources.up_hover;
		protected Image btnUpPressed =
			GARDENIA.Properties.Resources.up_pressed;
		protected Image btnUpDisabled =
			GARDENIA.Properties.Resources.up_disabled;
		protected Image btnDownNormal =
			GARDENIA.Properties.Resources.down_normal;
		protected Image btnDownHover =
			GARDENIA.Properties.Resources.down_hover;
		protected Image btnDownPressed =
			GARDENIA.Properties.Resources.down_pressed;
		protected Image btnDownDisabled =
			GARDENIA.Properties.Resources.down_disabled;

		/// <summary>
		/// Image currently drawn for each arrow, swapped between normal, hover, pressed and
		/// disabled by the mouse handlers and the enabled-state properties.
		/// </summary>
		protected Image btnUpBackImage = null;
		protected Image btnDownBackImage = null;

		/// <summary>
		/// Optional images drawn into labelRect behind the text; PaintBackground picks one by
		/// Enabled.
		/// </summary>
		public Image normalBack { get; set; }
		public Image disabledBack { get; set; }
		#endregion

		/// <summary>
		/// When true, UpdateDisplay paints straight onto the window through a buffer and images go
		/// through GDIHelper.QuickDrawImage; when false it repaints via Invalidate and Update and
		/// Graphics.DrawImage.
		/// </summary>
		protected bool _userGDIPaint = true;
		public bool userGDIPaint
		{
			get
			{
				return _userGDIPaint;
			}

			set
			{
				_userGDIPaint = value;
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// The value goes through ConstrainMax with _upperLimit and, only if the result differs
		/// from curr, arrows, label and display are refreshed and ValueChanged is raised; assigning
		/// the current value again raises nothing.
		/// </summary>
		public short v
		{
			get { return curr; }
			set
			{
				value = Core.Utils.ConstrainMax(value, _upperLimit);
				if (value != curr)
				{
					curr = value;
					btnUpIsEnabled = curr < _upperLimit;
					btnDownIsEnabled = curr > 0;
					UpdateLabel();
					UpdateDisplay();

					OnValueChanged();
				}
			}
		}

		/// <summary>
		/// Same update as v but always refreshes and never raises ValueChanged, so a value can be
		/// loaded without notifying listeners.
		/// </summary>
		public short initV
		{
			get { return curr; }
			set
			{
				value = Core.Utils.ConstrainMax(value, _upperLimit);

				curr = value;
				btnUpIsEnabled = curr < _upperLimit;
				btnDownIsEnabled = curr > 0;
				UpdateLabel();
				UpdateDisplay();
			}
		}

		/// <summary>
		/// Lowering the limit below curr pulls curr down to it and refreshes Text without raising
		/// ValueChanged. Example: limit 5 with curr 8 gives curr 5, the up arrow disabled (5 &lt; 5
		/// is false) and the down arrow enabled.
		/// </summary>
		public short upperLimit
		{
			get { return _upperLimit; }
			set
			{
				value = Core.Utils.ConstrainMax(value, max);
				_upperLimit = value;
				btnUpIsEnabled = curr < _upperLimit;
				btnDownIsEnabled = curr > 0;
				if (_upperLimit < curr) 
				{
					curr = _upperLimit;
					UpdateLabel();
				}
				Invalidate();
				Update();
			}
		}

		/// <summary>
		/// Recomputes the layout so the label widens into the freed btnWidth strip; it does not
		/// repaint by itself.
		/// </summary>
		public bool isShowUpdownButton
		{
			get{ return _isShowUpdownButton; }
			set
			{
				_isShowUpdownButton = value;
				UpdateControl();
			}
		}

		/// <summary>
		/// The image changes only when the enabled state flips, so a hover or pressed image stays
		/// in place while the state is unchanged.
		/// </summary>
		bool btnUpIsEnabled
		{
			get { return _btnUpIsEnabled; }
			set
			{
				if (_btnUpIsEnabled != value)
				{
					_btnUpIsEnabled = value;
					if (value)
					{
						btnUpBackImage = btnUpNormal;
					}
					else
					{
						btnUpBackImage = btnUpDisabled;
					}
				}
			}
		}

		bool btnDownIsEnabled
		{
			get { return _btnDownIsEnabled; }
			set
			{
				if (_btnDownIsEnabled != value)
				{
					_btnDownIsEnabled = value;
					if (value)
					{
						btnDownBackImage = btnDownNormal;
					}
					else
					{
						btnDownBackImage = btnDownDisabled;
					}
				}
			}
		}

		Size upDownSize
		{
			get { return _upDownSize; }
			set
			{
				_upDownSize = value;
			}
		}
		#endregion

		#region Constructor
		public ParamLabel()
		{
			InitializeComponent();
			Init();
		}
		#endregion

		#region Init
		/// <summary>
		/// UserPaint with AllPaintingInWmPaint and DoubleBuffer makes OnPaint draw everything
		/// through a buffer; Selectable lets the control itself be selected.
		/// </summary>
		private void Init()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.DoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);

			this.SetStyle(ControlStyles.Selectable, true);
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(ControlStyles.UserPaint, true);

			btnUpBackImage = btnUpNormal;
			btnDownBackImage = btnDownNormal;

			// Provisional; UpdateControl below replaces it with the padded layout.
			labelRect = ClientRectangle;

			textBox.Width = Width;

			// LostFocus is where an edit is committed or dropped, so each way of ending an edit
			// moves focus away from the text box.
			textBox.LostFocus += textBox_LostFocus;

			MouseWheel += ParamLabel_MouseWheel;
			SizeChanged += ParamLabel_SizeChanged;
			EnabledChanged += ParamLabel_EnabledChanged;
			UpdateControl();
		}

		void InitFont()
		{
			this.Font = FontHelper.CreateLabelFont10();
			this.textBox.Font = FontHelper.CreateLabelFont10();
		}
			
		#endregion

		#region Event handlers
		/// <summary>
		/// Disabling forces both arrows to their disabled images regardless of curr; enabling
		/// recomputes them from curr and _upperLimit.
		/// </summary>
		void ParamLabel_EnabledChanged(object sender, EventArgs e)
		{
			if (Enabled)
			{
				btnUpIsEnabled = curr < _upperLimit;
				btnDownIsEnabled = curr > 0;
			}
			else
			{
				btnUpIsEnabled = false;
				btnDownIsEnabled = false;
			}
			UpdateDisplay();
		}

		void ParamLabel_SizeChanged(object sender, EventArgs e)
		{
			UpdateControl();
		}

		/// <summary>
		/// Recomputes hit and draw rectangles from the current size. With the designer's 70x25 size
		/// and padding 2, labelRect starts at x 2 with width 70-4-13 = 53; both arrows sit at x
		/// 70-2-13 = 55, the up arrow at y 12-9-1 = 2 and the down arrow at y 12+2 = 14, leaving
		/// rows 11 to 13 between them.
		/// </summary>
		void UpdateControl()
		{
			if (_isShowUpdownButton)
			{
				labelRect = new Rectangle(new Point(Padding.Left, 0),
					new Size(Width - Padding.Horizontal - btnWidth, Height));
			}
			else
			{
				labelRect = new Rectangle(new Point(Padding.Left, 0),
					new Size(Width - Padding.Horizontal, Height));
			}
			
			Point btnUpPoint = new Point(Width - Padding.Right - btnWidth, Height / 2 - upDownSize.Height - 1);
			Point btnDownPoint = new Point(Width - Padding.Right - btnWidth, Height / 2 + 2);
			
			btnUpDestRect = new Rectangle(btnUpPoint, btnSize);
			btnDownDestRect = new Rectangle(btnDownPoint, btnSize);

			// The text box spans the full padded width, covering the arrow area while editing.
			textBox.Location = new Point(Padding.Left, 0);
			textBox.Width = Width - Padding.Horizontal;

			btnUpIsEnabled = curr < _upperLimit;
			btnDownIsEnabled = curr > 0;
		}

		#endregion

		/// <summary>
		/// Enter and Escape are swallowed so no KeyPress reaches the text box; moving focus to the
		/// control then fires LostFocus.
		/// </summary>
		void textBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				e.SuppressKeyPress = true;
				Focus();
			}
		}

		void textBox_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// Hides the editor, then applies the text only after an Enter confirmation; the parsed
		/// index goes through ConstrainMax and is assigned via v, so ValueChanged fires only for a
		/// different value.
		/// </summary>
		void textBox_LostFocus(object sender, EventArgs e)
		{
			textBox.Visible = false;
			if (calcIndexFromEditText != null && !cancelEditing)
			{
				short index = calcIndexFromEditText(textBox.Text);
				index = Core.Utils.ConstrainMax(index, this._upperLimit);

				if (index != v)
				{
					v = index;
				}
			}
		}

		/// <summary>
		/// Marking the event handled keeps the wheel message from being passed on further. A
		/// positive Delta steps up one index, any other steps down, each bounded by Increase and
		/// Decrease.
		/// </summary>
		void ParamLabel_MouseWheel(object sender, MouseEventArgs e)
		{
			if (getLabel == null || !canBeChanged)
			{
				return;
			}

			HandledMouseEventArgs h_e = e as HandledMouseEventArgs;
			if (h_e != null)
			{
				h_e.Handled = true;
			}
			if (e.Delta > 0)					
			{
				Increase();
			}
			else
			{
				Decrease();
			}
		}
		
		/// <summary>
		/// Also overwrites the open text box, so an update during editing replaces what the user
		/// typed.
		/// </summary>
		public void UpdateLabel()
		{
			if (getLabel == null)
			{
				return;
			}
			// show label
			Text = getLabel(curr);
			if (textBox.Visible)
			{
				textBox.Text = getLabel(curr);
			}
		}

		public virtual void UpdateLabelDisplay()
		{
			// show label
			UpdateLabel();

			// show display
			UpdateDisplay();
		}

		/// <summary>
		/// With _userGDIPaint the control is painted at once, outside WM_PAINT: the client area is
		/// filled with BackColor, PaintBackground draws into an off-screen buffer and Render copies
		/// it to the window. Otherwise Invalidate and Update force a synchronous OnPaint.
		/// </summary>
		public void UpdateDisplay()
		{
			if (_userGDIPaint)
			{
				Graphics graphicsInner = CreateGraphics();
				BufferedGraphicsContext graphicsBufferManager = BufferedGraphicsManager.Current;
				BufferedGraphics bufferedGraphics = graphicsBufferManager.Allocate(graphicsInner, ClientRectangle);
				Graphics graphics = bufferedGraphics.Graphics;

				using (Brush brush = new SolidBrush(BackColor))
				{
					graphics.FillRectangle(brush, ClientRectangle);
				}
				
				PaintBackground(graphics);
				bufferedGraphics.Render(graphicsInner);

				graphics.Dispose();
				bufferedGraphics.Dispose();
				graphicsBufferManager.Dispose();
				graphicsInner.Dispose();
			}
			else
			{
				Invalidate();
				Update();
			}
		}

		/// <summary>
		/// Init paramLable
		/// </summary>
		/// <param name="max_"> Index is from 0 to max_. Total is (max_+1).</param>
		/// <param name="curr_">Initial index</param>
		/// <param name="getLabel_">method to get label from index</param>
		/// <param name="calcIndexFromEditText_">method to calculate index from edit text</param>
		public void Init(short max_, short curr_, GetLabelDelegate getLabel_, CalcIndexFromEditTextDelegate calcIndexFromEditText_ = null)
		{
			// Set data member
			curr = curr_;
			// The upper limit is reset to max on each Init, undoing any earlier upperLimit
			// setting.
			max = max_;
			_upperLimit = max;
			getLabel = getLabel_;
			calcIndexFromEditText = calcIndexFromEditText_;
			
			// set label text
			UpdateLabel();

			// test is btnUpIsEnabled
			btnUpIsEnabled = curr < _upperLimit;
			btnDownIsEnabled = curr > 0;
			
			// Show display
			UpdateDisplay();
		}

		/// <summary>
		/// Swaps the delegates only; Text stays as it was until UpdateLabel or UpdateLabelDisplay
		/// is called.
		/// </summary>
		public void ReInit(GetLabelDelegate getLabel_, CalcIndexFromEditTextDelegate calcIndexFromEditText_ = null)
		{
			getLabel = getLabel_;
			calcIndexFromEditText = calcIndexFromEditText_;
		}

		/// <summary>
		/// Zeroes range and value and blanks the text; the delegates are kept, so a later Init or
		/// UpdateLabel can fill the label again.
		/// </summary>
		public void Reset()
		{
			curr = 0;
			max = 0;
			_upperLimit = 0;
			btnUpIsEnabled = false;
			btnDownIsEnabled = false;
			Text = string.Empty;
			if (textBox.Visible)
			{
				textBox.Text = string.Empty;
			}
			UpdateDisplay();
		}

		/// <summary>
		/// Steps one index; at the limit nothing changes and no event fires.
		/// </summary>
		private void Increase()
		{
			if (curr < _upperLimit)
			{
				curr++;
				btnUpIsEnabled = curr < _upperLimit;
				btnDownIsEnabled = curr > 0;
				UpdateLabel();
				UpdateDisplay();

				OnValueChanged();
			}
		}

		private void Decrease()
		{
			if (curr > 0)
			{
				curr--;
				btnUpIsEnabled = curr < _upperLimit;
				btnDownIsEnabled = curr > 0;
				UpdateLabel();
				UpdateDisplay();
						
				OnValueChanged();
			}
		}

		private void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, EventArgs.Empty);
			}
		}

		private void ParamLabel_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		/// <summary>
		/// Only left double-clicks open the editor; the MouseDoubleClick event is raised only
		/// inside labelRect, so double-clicks on the arrows do not reach subscribers.
		/// </summary>
		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			OnMouseDoubleClick(e.Location);

			if (labelRect.Contains(e.Location))
			{
				base.OnMouseDoubleClick(e);
			}
		}

		/// <summary>
		/// Each press moves one step; the two arrow rectangles do not overlap, so at most one
		/// branch runs. The pressed image stays until a move, leave or state change replaces it.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!_isShowUpdownButton || !canBeChanged)
			{
				return;
			}

			if (_btnUpIsEnabled && btnUpDestRect.Contains(e.Location))
			{
				btnUpBackImage = btnUpPressed;
				Increase();
			}

			if (_btnDownIsEnabled && btnDownDestRect.Contains(e.Location))
			{
				btnDownBackImage = btnDownPressed;
				Decrease();
			}
		}

		/// <summary>
		/// Hover images are refreshed on every move, repainting only the affected arrow rectangle;
		/// disabled arrows keep their disabled image.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (!canBeChanged)
			{
				return;
			}

			if (_isShowUpdownButton)
			{
				if (_btnUpIsEnabled)
				{
					if (btnUpDestRect.Contains(e.Location))
					{
						btnUpBackImage = btnUpHover;
						Invalidate(btnUpDestRect);
						Update();
					}
					else
					{
						btnUpBackImage = btnUpNormal;
						Invalidate(btnUpDestRect);
						Update();
					}
				}

				if (_btnDownIsEnabled)
				{
					if (btnDownDestRect.Contains(e.Location))
					{
						btnDownBackImage = btnDownHover;
						Invalidate(btnDownDestRect);
						Update();
					}
					else
					{
						btnDownBackImage = btnDownNormal;
						Invalidate(btnDownDestRect);
						Update();
					}
				}
			}
			
		}

		/// <summary>
		/// Restores normal images for enabled arrows when the pointer leaves the control.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			if (!canBeChanged)
			{
				return;
			}

			if (_isShowUpdownButton)
			{
				if (_btnUpIsEnabled)
				{
					btnUpBackImage = btnUpNormal;
					Invalidate(btnUpDestRect);
					Update();
				}

				if (_btnDownIsEnabled)
				{
					btnDownBackImage = btnDownNormal;
					Invalidate(btnDownDestRect);
					Update();
				}
			}
		}

		/// <summary>
		/// While the editor is open, Escape skips base.ProcessCmdKey so the form's command handling
		/// does not consume it and it reaches ProcessDialogKey and the text box.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if ((msg.Msg == WM_KEYDOWN) && (keyData == Keys.Escape))
			{
				if (textBox.Visible)
				{
					// Override key processing of Dialog Forms.
					return false;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	
		/// <summary>
		/// While editing, Enter clears cancelEditing before focus leaves the text box so LostFocus
		/// commits; Escape leaves it true so the text is dropped. Returning false for every key
		/// while editing keeps them out of dialog navigation.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (!canBeChanged)
			{
				return base.ProcessDialogKey(keyData);
			}

			if (textBox.Visible)
			{
				if (keyData == Keys.Escape)
				{
					textBox.Visible = false;
					Focus();
				}
				else if (keyData == Keys.Enter)
				{
					textBox.Visible = false;
					cancelEditing = false;
					Focus();
				}
				// Override key processing of Dialog Forms.
				return false;
			}
			else
			{
				return base.ProcessDialogKey(keyData);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			PaintBackground(e.Graphics);
		}

		/// <summary>
		/// Opens the editor only with a parse delegate, inside labelRect and when canBeChanged;
		/// resetting cancelEditing means leaving without Enter discards the text.
		/// </summary>
		protected virtual void OnMouseDoubleClick(Point location)
		{
			if (calcIndexFromEditText != null)
			{
				if (labelRect.Contains(location))
				{
					if (canBeChanged)
					{
						textBox.Visible = true;
						textBox.Text = Text;
						cancelEditing = true;
						textBox.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Draws the back image, then the centered text in ForeColor or grey when disabled, then
		/// the arrows. The non-GDI path copies a btnSize source rectangle from each arrow image's
		/// top-left corner.
		/// </summary>
		protected virtual void PaintBackground(Graphics g)
		{
			Image back = Enabled ? normalBack : disabledBack;
			if (back != null)
			{
				if (_userGDIPaint)
				{
					Utility.GDIHelper.QuickDrawImage(g, labelRect, back);
				}
				else
				{
					Rectangle rect = new Rectangle(new Point(), back.Size);
					g.DrawImage(back, labelRect, rect, GraphicsUnit.Pixel);
				}
			}
			if (Text.Length > 0)
			{
				Color foreColot = Enabled ? this.ForeColor : this.disabledForeColor;
				TextRenderer.DrawText(g,
					this.Text,
					this.Font,
					this.labelRect,
					foreColot,
					TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
			}

			if (isShowUpdownButton)
			{
				if (_userGDIPaint)
				{
					if (btnUpBackImage != null)
					{
						Utility.GDIHelper.QuickDrawImage(g,
						btnUpDestRect.Location,
						btnUpBackImage);
					}
					if (btnDownBackImage != null)
					{
						Utility.GDIHelper.QuickDrawImage(g,
						btnDownDestRect.Location,
						btnDownBackImage);
					}
				}
				else
				{
					Rectangle rect = new Rectangle(new Point(), btnSize);
					g.DrawImage(btnUpBackImage,
						btnUpDestRect,
						rect,
						GraphicsUnit.Pixel);

					g.DrawImage(btnDownBackImage,
						btnDownDestRect,
						rect,
						GraphicsUnit.Pixel);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

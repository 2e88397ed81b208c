/*
 * An owner-drawn WinForms list of audio systems. Each row is painted as three colored bands
 * showing the system's ls, pa and mic labels, plus a row number and a built-in or customer tag.
 * Items live in the base ListBox collection but are reached through ListBoxItemCollection, which
 * types them as AudioSystemItem. The chosen row is kept in selectedItem, set by clicking the
 * hovered row (mouseItem) rather than by the base selection, and each change raises
 * selectedItemChanged. Hover is recomputed on mouse move and, after a wheel scroll, through a
 * posted callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using GARDENIA.AudioProducts;
using GARDENIA.Misc;
using System.Threading;

namespace GARDENIA.UI
{
    public class AudioSystemListBox : ListBox
    {
        #region 兼容其他操作系统消息事件
        /// <summary>
        /// Win32 message ids for the mouse wheel and the scroll bars.
        /// </summary>
        public const int WM_MOUSEWHEEL = 0x020A;
        public const int WM_HSCROLL = 0x0114;
        public const int WM_VSCROLL = 0x0115;
        #endregion

        /// <summary>
        /// Fractions of the control width for the ls band and the pa band; the mic band also uses
        /// the pa fraction.
        /// </summary>
        private float _lsWeight = 0.36f;
        private float _paWeight = 0.36f;
        private Color _lsBack = Color.FromArgb(70, 193, 203);
        private Color _paBack = Color.FromArgb(113, 219, 174);
        private Color _micBack = Color.FromArgb(113, 179, 161);
        /// <summary>
        /// Fixed row height in pixels, applied to every item in OnMeasureItem. _textPaddingLeft is
        /// both the width of the row number column and the left inset of band text.
        /// </summary>
        private int _itemHeight = 68;
        private int _textPaddingLeft = 64;
        /// <summary>
        /// Row under the mouse, compared with items by reference; cleared on mouse leave and in
        /// Init.
        /// </summary>
        private AudioSystemItem mouseItem;
        /// <summary>
        /// Row chosen by click; it is separate from the base SelectedIndex and carried across Init
        /// by matching audio systems.
        /// </summary>
        public AudioSystemItem selectedItem;
        private ListBoxItemCollection m_items;
        /// <summary>
        /// Localization is read from the config singleton when the control is constructed.
        /// </summary>
        Localization localization = Misc.Config.GetInstance().localization;
        /// <summary>
        /// UI context captured at construction, used to defer hover updates after a wheel scroll.
        /// </summary>
        private SynchronizationContext syncContext;
        private System.ComponentModel.IContainer components;
        public event EventHandler selectedItemChanged;

        public float itemHeight
        {
            get
            {
                return _itemHeight;
            }
        }

        public float lsWeight
        {
            get
            {
                return _lsWeight;
            }
        }

        public float paWeight
        {
            get
            {
                return _paWeight;
            }
        }

        private Color lsBack
        {
            get
            {
                return _lsBack;
            }
            set
            {
                _lsBack = value;
            }
        }

        private Color paBack
        {
            get
            {
                return _paBack;
            }
            set
            {
                _paBack = value;
            }
        }

        private Color micBack
        {
            get
            {
                return _micBack;
            }
            set
            {
                _micBack = value;
            }
        }

        /// <summary>
        /// Shadows base.Items with the typed wrapper; OldItemSource gives the wrapper access to the
        /// base collection.
        /// </summary>
        public ListBoxItemCollection Items
        {
            get
            {
                return m_items;
            }
        }

        internal System.Windows.Forms.ListBox.ObjectCollection OldItemSource
        {
            get
            {
                return base.Items;
            }
        }

        /// <summary>
        /// Replaces all rows, with BeginUpdate and EndUpdate suppressing redraw while adding. An
        /// existing selection is remapped to the new item whose audio system Equals the old one,
        /// without raising the event; if none matches, the selection is cleared and
        /// selectedItemChanged fires.
        /// </summary>
        public void Init(AudioSystemItem[] items)
        {
            Items.Clear();
            mouseItem = null;
            this.BeginUpdate();
            Items.AddRange(items);
            this.EndUpdate();

            if (selectedItem != null)
            {
                bool isHave = false;
                foreach (AudioSystemItem item in items)
                {
                    if (item.getAudioSystem.Equals(selectedItem.getAudioSystem))
                    {
                        selectedItem = item;
                        isHave = true;
                        break;
                    }
                }
                if (!isHave)
                {
                    selectedItem = null;
                    SelectedItemChangedHandler();
                }
            }
        }

        /// <summary>
        /// Only drops the selection, raising selectedItemChanged if there was one; the rows stay.
        /// </summary>
        public void Clear()
        {
            if (selectedItem != null)
            {
                selectedItem = null;
                SelectedItemChangedHandler();
            }
        }

        /// <summary>
        /// OwnerDrawVariable makes OnMeasureItem run per item, and UserPaint with the double-buffer
        /// styles sends all painting through OnPaint without flicker. The sync context is whatever
        /// is current on the constructing thread.
        /// </summary>
        public AudioSystemListBox()
        {
            InitializeComponent();
            m_items = new ListBoxItemCollection(this);
            DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            syncContext = SynchronizationContext.Current;

            this.MouseWheel += new MouseEventHandler(AudioSystemListBox_MouseWheel);
        }

        /// <summary>
        /// Posting runs the hover update later on the UI thread instead of inside the wheel event;
        /// the cursor position is read at that later time and converted to client coordinates.
        /// </summary>
        void AudioSystemListBox_MouseWheel(object sender, MouseEventArgs e)
        {
            syncContext.Post(new SendOrPostCallback(CommEventHandlerCallback), null);
        }

        private void CommEventHandlerCallback(object state)
        {
            UpdateMouseItem(this.PointToClient(Control.MousePosition));
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            PaintListBox(pe.Graphics);
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);

            // Guards the empty list; every item gets the same fixed height.
            if (Items.Count > 0)
            {
                AudioSystemItem audioSystemItem = Items[e.Index];
                e.ItemHeight = _itemHeight;
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            UpdateMouseItem(e.Location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mouseItem = null;
            Invalidate();
        }

        /// <summary>
        /// A click over no row leaves mouseItem null and the selection unchanged; clicking the
        /// already selected row still raises the event.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (mouseItem != null)
            {
                selectedItem = mouseItem;
                Invalidate();
                SelectedItemChangedHandler();
            }
        }

        /// <summary>
        /// Raises selectedItemChanged with empty args when there is a subscriber.
        /// </summary>
        private void SelectedItemChangedHandler()
        {
            if (selectedItemChanged != null)
            {
                selectedItemChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Paints only rows whose rectangle overlaps the control's height, skipping rows scrolled
        /// out of view. Each row gets three bands inset 1 px top and bottom, then a selected
        /// overlay (which wins over hover) or a hover overlay, then its text.
        /// </summary>
        private void PaintListBox(Graphics g)
        {
            SolidBrush lsBackBrush = new SolidBrush(_lsBack);
            SolidBrush paBackBrush = new SolidBrush(_paBack);
            SolidBrush micBackBrush = new SolidBrush(_micBack);

            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle rect_all = GetItemRectangle(i);
                if (rect_all.Bottom >= 0 && rect_all.Top <= this.Height)
                {
                    int paddingbottom = 1;
                    int paddingtop = 1;


                    int top = rect_all.Top + paddingtop;
                    int bottom = rect_all.Bottom - paddingbottom;

                    // Example: Width 400 gives leftoffset (int)(400*0.36) = 144 and middleoffset
                    // 144, so ls spans 0 to 144, pa 144 to 288, and mic starts at 288 with width
                    // 144.
                    int leftoffset = (int)(this.Width * (_lsWeight));
                    int middleoffset = (int)(this.Width * (_paWeight));

                    Rectangle ls_back = new Rectangle(0, top, leftoffset, bottom - top);
                    Rectangle pa_back = new Rectangle(leftoffset, top, middleoffset, bottom - top);
                    Rectangle mic_back = new Rectangle(leftoffset + middleoffset, top, middleoffset, bottom - top);

                    g.FillRectangle(lsBackBrush, ls_back);
                    g.FillRectangle(paBackBrush, pa_back);
                    g.FillRectangle(micBackBrush, mic_back);

                    //选中状态的背景
                    if (selectedItem != null && Items[i] == selectedItem)
                    {
                        // Alpha 192 makes the overlay semi-transparent, so the band colors show
                        // through.
                        Color backColor = Color.FromArgb(192, Color.LightSkyBlue);
                        using (Brush brush_selected = new SolidBrush(backColor))
                        {
                            g.FillRectangle(brush_selected, new Rectangle(rect_all.X, rect_all.Y, rect_all.Width, rect_all.Height));
                        }
                    }
                    else if (mouseItem == Items[i])
                    {
                        Color backColor = Color.FromArgb(192, 192, 224, 248);
                        using (SolidBrush brush_mouseOver = new SolidBrush(backColor))
                        {
                            g.FillRectangle(brush_mouseOver, new Rectangle(rect_all.X, rect_all.Y, rect_all.Width, rect_all.Height));
                        }
                    }

                    {
                        // Fetched from the item's provider on every paint of each visible row.
                        AudioSystem audioSystem = Items[i].getAudioSystem.GetAudioSystem();

                        //Text
                        {
                            // The row number column is the leftmost _textPaddingLeft pixels, on
                            // top of the ls band. It holds the 1-based index and, on a second
                            // line, a localized tag chosen by the provider's exact runtime type.
                            Rectangle numRect = new Rectangle(
                                new Point(0, top), new Size(_textPaddingLeft, rect_all.Height)
                            );
                            {
                                string num = (i + 1).ToString();
                                // This is an exact type comparison, so a subclass of
                                // BuildInAudioSystem gets the customer tag.
                                if (Items[i].getAudioSystem.GetType() == typeof(BuildInAudioSystem))
                                {
                                    num += Environment.NewLine + localization["panelSystemSelection.buildIn"];
                                }
                                else
                                {
                                    num += Environment.NewLine + localization["panelSystemSelection.customer"];
                                }
                                TextRenderer.DrawText(g, num, Font, numRect, ForeColor,
                                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                            }

                            {
                                // Each label is inset _textPaddingLeft from its band's left edge
                                // and centered vertically.
                                Rectangle textRect = Rectangle.FromLTRB
                                (
                                    ls_back.Left + _textPaddingLeft, ls_back.Top, ls_back.Right, ls_back.Bottom
                                );
                                TextRenderer.DrawText(g, audioSystem.ls.label, Font, textRect, ForeColor, TextFormatFlags.VerticalCenter);
 
                                textRect = Rectangle.FromLTRB
                                (
                                    pa_back.Left + _textPaddingLeft, pa_back.Top, pa_back.Right, pa_back.Bottom
                                );
                                TextRenderer.DrawText(g, audioSystem.pa.label, Font, textRect, ForeColor, TextFormatFlags.VerticalCenter);


                                textRect = Rectangle.FromLTRB
                                (
                                    mic_back.Left + _textPaddingLeft, mic_back.Top, mic_back.Right, mic_back.Bottom
                                );
                                TextRenderer.DrawText(g, audioSystem.mic.label, Font, textRect, ForeColor, TextFormatFlags.VerticalCenter);
                            }
                        }
                    }
                }
            }
            lsBackBrush.Dispose();
            paBackBrush.Dispose();
            micBackBrush.Dispose();
        }

        /// <summary>
        /// Takes the first row containing the point and invalidates only when the hovered row
        /// changes, so plain movement within a row causes no repaint; a point over no row clears
        /// the hover.
        /// </summary>
        private void UpdateMouseItem(Point mousePosition)
        {
            bool find = false;

            // 查找鼠标所在位置的 Item
            for (int i = 0; i < Items.Count; i++)
            {
                if (GetItemRectangle(i).Contains(mousePosition))
                {
                    find = true;

                    if (mouseItem == Items[i])
                    {
                        break;
                    }

                    mouseItem = Items[i];
                    Invalidate();
                    break;
                }
            }

            if (!find && mouseItem != null)
            {
                mouseItem = null;
                Invalidate();
            }
        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent, then the base ListBox.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }


	/// <summary>
	/// Typed IList view over the owner's base ListBox items. Storage and change handling stay in
	/// the base collection, so adds and removes here change the control directly.
	/// ListBindable(false) marks it as not usable as a binding data source.
	/// </summary>
	[global::System.ComponentModel.ListBindable( false )]
	public class ListBoxItemCollection : global::System.Collections.IList, global::System.Collections.ICollection, global::System.Collections.IEnumerable
	{
		AudioSystemListBox owner;

		public ListBoxItemCollection(AudioSystemListBox owner_)
		{
			owner = owner_;
		}

		internal AudioSystemListBox Owner
		{
			get { return owner; }
		}

		public AudioSystemItem this[ int index ]
		{
			get
			{
				// as yields null for any entry in the base collection that is not an
				// AudioSystemItem.
				return this.owner.OldItemSource[ index ] as AudioSystemItem;
			}
			set
			{
				this.owner.OldItemSource[ index ] = value;
			}
		}

		public int Count
		{
			get { return this.Owner.OldItemSource.Count; }
		}

		public bool IsReadOnly
		{
			get { return this.Owner.OldItemSource.IsReadOnly; }
		}

		public int Add(AudioSystemItem item)
		{
			// Null is rejected with ArgumentException; AddRange does no such check.
			if (item == null)
			{
				throw new ArgumentException("item is null");
			}
			return this.Owner.OldItemSource.Add(item);
		}

		public void AddRange(AudioSystemItem[] items)
		{
			this.owner.OldItemSource.AddRange(items);
		}


		public void Clear()
		{
			if (this.Owner.OldItemSource.Count > 0)
				this.owner.OldItemSource.Clear();
		}

		/// <summary>
		/// Compares audio systems with Equals, so a different AudioSystemItem wrapping an equal
		/// system counts as present; IndexOf and Remove use the base collection's own lookup
		/// instead. A null item throws as soon as an entry is compared.
		/// </summary>
		public bool Contains(AudioSystemItem item)
		{
            bool isHave = false;
            foreach (AudioSystemItem ai in this.owner.OldItemSource)
            {
                if (ai.getAudioSystem.Equals(item.getAudioSystem))
                {
                    isHave = true;
                    break;
                }
            }
			return isHave;
		}

		public void CopyTo(AudioSystemItem[] destination, int arrayIndex)
		{
			this.owner.OldItemSource.CopyTo( destination, arrayIndex );
		}

		public int IndexOf(AudioSystemItem item)
		{
			return owner.OldItemSource.IndexOf(item);
		}

		/// <summary>
		/// 将一个选项插入指定序位
		/// </summary>
		public void Insert(int index, AudioSystemItem item)
		{
			if (item == null)
			{
				throw new ArgumentException("item is null");
			}
			owner.OldItemSource.Insert(index,item);
		}

		public void Remove(AudioSystemItem item)
		{
			owner.OldItemSource.Remove(item);
		}

		public void RemoveAt(int index)
		{
			owner.OldItemSource.RemoveAt( index );
		}


		public global::System.Collections.IEnumerator GetEnumerator()
		{
			return owner.OldItemSource.GetEnumerator();
		}

		/// <summary>
		/// The non-generic members check the type and forward to the typed ones; Contains, IndexOf
		/// and Remove pass null for a wrong type instead of throwing.
		/// </summary>
		int global::System.Collections.IList.Add(object value)
		{
			if (!(value is AudioSystemItem))
			{
				throw new ArgumentException();
			}
			return Add(value as AudioSystemItem);
		}


		void global::System.Collections.IList.Clear()
		{
			Clear();
		}

		bool global::System.Collections.IList.Contains(object value)
		{	
			return Contains(value as AudioSystemItem);
		}

		int global::System.Collections.IList.IndexOf(object value)
		{
			return IndexOf(value as AudioSystemItem);
		}

		void global::System.Collections.IList.Insert(int index, object value)
		{
			if (!(value is AudioSystemItem))
			{
				throw new ArgumentException();
			}
			Insert(index, value as AudioSystemItem);
		}

		bool global::System.Collections.IList.IsFixedSize
		{
			get { return false; }
		}

		bool global::System.Collections.IList.IsReadOnly
		{
			get { return IsReadOnly; }
		}

		void global::System.Collections.IList.Remove(object value)
		{
			Remove(value as AudioSystemItem );
		}

		void global::System.Collections.IList.RemoveAt(int index)
		{
			RemoveAt(index);
		}

		object global::System.Collections.IList.this[int index]
		{
			get
			{
				return this[ index ];
			}
			set
			{
				if (!(value is AudioSystemItem))
				{
					throw new ArgumentException();
				}
				this[ index ] = value as AudioSystemItem;
			}
		}

		void global::System.Collections.ICollection.CopyTo(Array array, int index)
		{
			// The cast throws InvalidCastException unless the array is an AudioSystemItem[] or an
			// array of a derived type.
			CopyTo( (AudioSystemItem[])array, index );
		}

		int global::System.Collections.ICollection.Count
		{
			get { return this.Count; }
		}

		bool global::System.Collections.ICollection.IsSynchronized
		{
			get { return false; }
		}

		object global::System.Collections.ICollection.SyncRoot
		{
			get { return false; }
		}

		global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}

    /// <summary>
    /// Row wrapper around an audio system provider; rows are matched by the provider's Equals, and
    /// painting reads both its system and its runtime type.
    /// </summary>
    public class AudioSystemItem
    {
        public IGetAudioSystem getAudioSystem;
        public AudioSystemItem(IGetAudioSystem getAudioSystem_)
        {
            this.getAudioSystem = getAudioSystem_;
        }
    }

}

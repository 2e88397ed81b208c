/*
 * A Windows Forms control that shows one horizontal row of EQAdjuster band editors for a bound
 * module, with row labels and a custom scrollbar that mirrors the flow panel's native horizontal
 * scroll bar. BindingModule stores the module and family, builds one adjuster per band and
 * registers EQChangedHandler on the module's event bus. Adjuster events, event-bus messages and
 * outside calls all move the selection, and each keeps module.eqGroup.currEQIndex, lastActiveIndex
 * and the adjusters' isActiveInit flags in step. Scrollbar syncing is posted through the captured
 * SynchronizationContext, so it runs after the current message finishes, then reads or writes the
 * native bar with GetScrollInfo and SetScrollInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Misc;
using GARDENIA.Properties;
using GARDENIA.Core;
using GARDENIA.Effectors;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Threading;

namespace GARDENIA.UI
{
	/// <summary>
	/// Description of EQGroupPanel.
	/// </summary>
	public class EQGroupPanel : UserControl
	{
		/// <summary>
		/// WM_SETFOCUS is the message WndProc intercepts; the other two constants are not
		/// referenced in this class.
		/// </summary>
		const int WM_SETFOCUS = 0x0007;
		const int WM_MOUSEACTIVATE = 0x0021;
		const int MA_NOACTIVATE = 0x0003;
		
		/// <summary>
		/// Read once when the control is created; UpdateDisplayLanguage looks up label texts
		/// through it.
		/// </summary>
		protected Localization localization = Config.GetInstance().localization;
		
		ModuleBase module;
		MEffectorFamily effectorFamily;
		
		EQAdjuster[] eqAdjusterList;
		/// <summary>
		/// Index of the adjuster last marked active, starting at 0. It is compared with
		/// module.eqGroup.currEQIndex to know which old highlight to clear; for example moving from
		/// band 2 to band 5 clears adjuster 2, sets adjuster 5 and stores 5.
		/// </summary>
		int  lastActiveIndex;
		
		/// <summary>
		/// Captured in the constructor, so the control must be created on the UI thread;
		/// AsyncInitHScrollbar and AsyncUpdateHScrollbar post to it, and a null context would make
		/// those posts throw.
		/// </summary>
		SynchronizationContext syncContext; 
		
		IContainer components;
		gtFlowLayoutPanel panelEQGroup;
		HScrollbar hScrollbar;
		gtLabel labelGain;
		gtLabel labelFreq;
		gtLabel labelQ;
		gtLabel labelFilterType;
		gtPanel panelEQ;
		gtLabel labelTitle;
		
		#region .Net构造
		
		/// <summary>
		/// InitializeComponent must run first because InitFont and the later steps use the labels
		/// it creates.
		/// </summary>
		public EQGroupPanel()
		{
			InitializeComponent();
			
			InitFont();
			
			syncContext = SynchronizationContext.Current;
			
			// Double buffering plus full repaint on resize keeps the rounded panel from flickering
			// while the row is redrawn.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
			this.SetStyle(ControlStyles.DoubleBuffer,true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.UpdateStyles();
		}
		
		void InitFont()
		{
			labelTitle.Font = FontHelper.CreateFont10();
			labelFilterType.Font = FontHelper.CreateFont10();
			labelGain.Font = FontHelper.CreateFont10();
			labelFreq.Font = FontHelper.CreateFont10();
			labelQ.Font = FontHelper.CreateFont10();
		}
		#endregion
		
		/// <summary>
		/// Pending scroll positions; UpdateViewFromScrollbar applies only the newest entry and then
		/// empties the list.
		/// </summary>
		List<int> scrollbarLocation = new List<int>();
		/// <summary>
		/// Dropping WM_SETFOCUS keeps this control from taking keyboard focus itself, so focus
		/// stays on the band adjusters that Focus() is called on; every other message goes to the
		/// base handler.
		/// </summary>
		protected override void WndProc(ref Message m) 
		{
			if (m.Msg == WM_SETFOCUS) {     // 设置拦截去除焦点   
				return;   
			}

			base.WndProc(ref m); 
		}
		/// <summary>
		/// Cached copy of module.eqCanBeChanged, so adjusters are only touched when the module's
		/// value actually flips.
		/// </summary>
		bool _eqCanbeChanged = true;
		/// <summary>
		/// Needs BindingModule to have run first, since both module and eqAdjusterList are
		/// dereferenced.
		/// </summary>
		public void UpdateEqCanbeChanged()
		{
			if(_eqCanbeChanged != module.eqCanBeChanged) {
				_eqCanbeChanged = module.eqCanBeChanged;
				for(int i = 0; i < eqAdjusterList.Length; ++i) {
					eqAdjusterList[i].canBeChanged = _eqCanbeChanged;
				}
			}
		}
		/// <summary>
		/// Order matters: module must be set before InitEqAdjusterList, which reads its band count,
		/// images and current index.
		/// </summary>
		public void BindingModule(ModuleBase module_,MEffectorFamily effectorFamily_)
		{
			module= module_;
			effectorFamily = effectorFamily_;
			
			labelTitle.Text = module.eqGroupLabel;
			InitEqAdjusterList();
			module.eventBus.RegisterHandler(EQChangedHandler);
			
		}

		/// <summary>
		/// Rebinds each adjuster to the EQ at the same index, so eqList must hold at least as many
		/// entries as there are adjusters.
		/// </summary>
		public void UpdateUIFromData()
		{
			for(int i = 0; i < eqAdjusterList.Length; ++i) {
				eqAdjusterList[i].BindingEQ(module.eqGroup.eqList[i]);
			}
		}
		
		/// <summary>
		/// Reuses the existing adjusters when the band count is unchanged and rebuilds them
		/// otherwise. Going from 10 to 7 bands unhooks, disposes and drops all 10, then creates 7
		/// new ones; 10 to 10 keeps all 10 and only rebinds them.
		/// </summary>
		public void InitEqAdjusterList()
		{
			if(eqAdjusterList != null && eqAdjusterList.Length != module.eqGroup.eqBandCount) {
				panelEQGroup.Controls.Clear();
				foreach(EQAdjuster e in eqAdjusterList) {
					if(e != null) {
						// Handlers are removed before Dispose so a disposed adjuster no longer
						// calls back into this panel.
						e.EQChanged -= EQGroupPanel_EQChanged;
						e.Activated -= EQGroupPanel_Activated;
						e.Dispose();
					}
				}
				eqAdjusterList = null;
			}
			if(eqAdjusterList == null) {
				eqAdjusterList =  new EQAdjuster[module.eqGroup.eqBandCount];
			}
			
			this._eqCanbeChanged = module.eqCanBeChanged;
			
			for(int i = 0; i < eqAdjusterList.Length; ++i) {
				if(eqAdjusterList[i] == null) {
					eqAdjusterList[i] = new EQAdjuster();
					eqAdjusterList[i].EQChanged += EQGroupPanel_EQChanged;
					eqAdjusterList[i].Activated += EQGroupPanel_Activated;
				}
				// Both image lookups throw for an unknown family or for a module index without an
				// EQ, which aborts the whole build.
				eqAdjusterList[i].eqIndexBackgroundActive = GetActiveIndexLabelBackground(module, effectorFamily);
				eqAdjusterList[i].eqTypeImage = GetEQTypeImage(module, effectorFamily);
				eqAdjusterList[i].activeColor = module.themeColor;
				eqAdjusterList[i].BindingEQ(module.eqGroup.eqList[i]);
				// Only the current band starts highlighted, and none does while the secondary
				// module is activated.
				eqAdjusterList[i].isActiveInit = !module.isSecondaryModuleActivated && i == module.eqGroup.currEQIndex;
				eqAdjusterList[i].canBeChanged = _eqCanbeChanged;
				// Reused adjusters are already in the flow panel, so this check stops them from
				// being added twice.
				if(!panelEQGroup.Controls.Contains(eqAdjusterList[i])) {
					panelEQGroup.Controls.Add(eqAdjusterList[i]);
				}
			}
			
			// Moves the highlight and focus only when the current band differs from the last one.
			// The bounds check matters after a shrink: with lastActiveIndex 9 and a new count of
			// 7, there is no old adjuster left to clear.
			if(lastActiveIndex != module.eqGroup.currEQIndex) {
				if(lastActiveIndex < eqAdjusterList.Length) {
					eqAdjusterList[lastActiveIndex].isActiveInit = false;
				}
				lastActiveIndex = module.eqGroup.currEQIndex;
				eqAdjusterList[module.eqGroup.currEQIndex].Focus();
				AsyncUpdateHScrollbar();
			}
		}
		/// <summary>
		/// 目前焦点不知道为啥会失去，所以暂时在DSPMainUI中专门处理以此函数让EQGroup
		/// 重新获取焦点
		/// </summary>
		public void FocusCurrEQ()
		{
			// Assumes currEQIndex is a valid index into eqAdjusterList.
			eqAdjusterList[module.eqGroup.currEQIndex].Focus();
		}
		//module的activeItem为EQ时，模块的eqGroup的当前下表发生变化时，
		//需要通知此组件，让其更新视图
		public void ActiveEQIndexUpdated()
		{
			// Calls made before BindingModule do nothing.
			if(module == null) {
				return;
			}
			// The new adjuster is focused and marked before the old one is cleared, and
			// lastActiveIndex is updated last because the clear step still needs the old value.
			if(lastActiveIndex != module.eqGroup.currEQIndex) {
				eqAdjusterList[module.eqGroup.currEQIndex].Focus();
				eqAdjusterList[module.eqGroup.currEQIndex].isActiveInit = true;
				eqAdjusterList[lastActiveIndex].isActiveInit = false;
				lastActiveIndex = module.eqGroup.currEQIndex;
			}
			// The graphic is told to redraw and the scrollbar is resynced even when the index did
			// not change.
			module.activeItem = ActiveItem.EQ;
			module.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
			AsyncUpdateHScrollbar();
		}
		
		void EQGroupPanel_EQChanged(object sender,EventArgs e)
		{
			// The sender is expected to be the band's EQ object; its index selects the adjuster,
			// and a sender of any other type leaves e_ null and the next line throws.
			EQ e_ = sender as EQ;
			// currEQIndex is written first so the highlight and the module update below both refer
			// to the changed band.
			module.eqGroup.currEQIndex = e_.index;
			eqAdjusterList[module.eqGroup.currEQIndex].isActiveInit = true;
			if(lastActiveIndex != e_.index) {
				eqAdjusterList[lastActiveIndex].isActiveInit = false;
				lastActiveIndex = module.eqGroup.currEQIndex;
			}
			// Passes the edited band to the module after the selection has been updated.
			module.UpdateEQFromControlPanel(e_);
		}
		/// <summary>
		/// Like EQ changes, clicking a band makes it current and clears the old highlight, but this
		/// handler does not set isActiveInit on the new adjuster. It also clears
		/// isSecondaryModuleActivated, makes EQ the active item and asks for a graphic redraw.
		/// </summary>
		void EQGroupPanel_Activated(object sender, EventArgs e)
		{
			EQ e_ = sender as EQ;
			module.eqGroup.currEQIndex = e_.index;
			if(lastActiveIndex != e_.index) {
				eqAdjusterList[lastActiveIndex].isActiveInit = false;
				lastActiveIndex = module.eqGroup.currEQIndex;
			}
			module.activeItem = ActiveItem.EQ;
			module.isSecondaryModuleActivated = false;
			module.eventBus.NotifyObeserver(new EQGraphicNeedToBeUpdatedArgs());
			
			AsyncUpdateHScrollbar();
		}
	
		/// <summary>
		/// Handles changes that start in the EQ graphic: an edit of the current band refreshes only
		/// that adjuster, and a change of the current index moves focus, highlight and the
		/// scrollbar. All other event types are ignored.
		/// </summary>
		void EQChangedHandler(object sender, EventBusArgs args)
		{
			if(args.type == EventType.CurrEQChangedFromGraphic) {
				eqAdjusterList[module.eqGroup.currEQIndex].UpdateUIFromData();
				
			} else if(args.type == EventType.CurrEQIndexChangedFromGraphic) {
				
				eqAdjusterList[module.eqGroup.currEQIndex].Focus();
				eqAdjusterList[module.eqGroup.currEQIndex].isActiveInit = true;
				if(lastActiveIndex != module.eqGroup.currEQIndex) {
					eqAdjusterList[lastActiveIndex].isActiveInit = false;
					lastActiveIndex = module.eqGroup.currEQIndex;
				}
				AsyncUpdateHScrollbar();
			}
		}
		
		/// <summary>
		/// 这个函数会导致伤害EQAdjuster.isActiveInit活性,不要滥用
		/// </summary>
		/// <param name="isActivate"></param>
		public void ActivateCurrEQ(bool isActivate)
		{
			// Changes only the flag on the current adjuster and leaves lastActiveIndex untouched,
			// so it can leave the flags out of step with the stored index.
			eqAdjusterList[module.eqGroup.currEQIndex].isActiveInit = isActivate;
		}
		
		#region 假数据
		/// <summary>
		/// FX returns one image whatever the module index. KX and VX map indices 0, 1, 3, 5, 6, 7
		/// and 8, while MX maps 0, 1, 4, 6, 7, 8 and 9. For example MX module 4 gets the effect
		/// image, but KX module 4 throws. A family not listed reaches the final throw.
		/// </summary>
		static Image GetActiveIndexLabelBackground(ModuleBase module,MEffectorFamily effectorFamily) 
		{
			if(effectorFamily == MEffectorFamily.FX) {
				return Resources.cylelin_EQ_index_back_actived;
			} else if(effectorFamily == MEffectorFamily.KX) {
				byte currModuleIndex = module.moduleIndex;
				switch(currModuleIndex){
					case 0: return Resources.music_EQ_index_back_actived;
					case 1: return Resources.mic_EQ_index_back_actived;
					case 3: return Resources.effect_EQ_index_back_actived;
					case 5: return Resources.main_output_EQ_index_back_actived;
					case 6: return Resources.aux1_output_EQ_index_back_actived;
					case 7: return Resources.aux2_output_EQ_index_back_actived;
					case 8: return Resources.sur_output_EQ_index_back_actived;
				default: throw new Exception("索引对应模块没有EQ!");
				}
			} else if(effectorFamily == MEffectorFamily.VX) {
				byte currModuleIndex = module.moduleIndex;
				switch(currModuleIndex){
					case 0: return Resources.music_EQ_index_back_actived;
					case 1: return Resources.mic_EQ_index_back_actived;
					case 3: return Resources.effect_EQ_index_back_actived;
					case 5: return Resources.main_output_EQ_index_back_actived;
					case 6: return Resources.aux1_output_EQ_index_back_actived;
					case 7: return Resources.aux2_output_EQ_index_back_actived;
					case 8: return Resources.sur_output_EQ_index_back_actived;
				default: throw new Exception("索引对应模块没有EQ!");
				}
			} else if(effectorFamily == MEffectorFamily.MX) {
				byte currModuleIndex = module.moduleIndex;
				switch(currModuleIndex)
				{
					case 0: return Resources.music_EQ_index_back_actived;
					case 1: return Resources.mic_EQ_index_back_actived;
					case 4: return Resources.effect_EQ_index_back_actived;
					case 6: return Resources.main_output_EQ_index_back_actived;
					case 7: return Resources.aux1_output_EQ_index_back_actived;
					case 8: return Resources.aux2_output_EQ_index_back_actived;
					case 9: return Resources.sur_output_EQ_index_back_actived;
					default: throw new Exception("索引对应模块没有EQ!");
				}
			}
			throw new Exception("EQGroupPanel.GetCurrImage()...没有此家族的效果器产品!");
		}
			
		/// <summary>
		/// Uses the same family and module-index table as GetActiveIndexLabelBackground. Each case
		/// builds a new EQTypeImage from six resources, a hover and a checked image for each of
		/// peak, ls and hs, and unmatched cases throw in the same way.
		/// </summary>
		static EQTypeImage GetEQTypeImage(ModuleBase module,MEffectorFamily effectorFamily)
		{
			if(effectorFamily == MEffectorFamily.FX) {
				return new EQTypeImage(Resources.cylelin_EQ_peak_hover,Resources.cylelin_EQ_peak_checked,
				Resources.cylelin_EQ_ls_hover,Resources.cylelin_EQ_ls_checked,Resources.cylelin_EQ_hs_hover,
				Resources.cylelin_EQ_hs_checked);
			} else if(effectorFamily == MEffectorFamily.KX) {
				byte currModuleIndex = module.moduleIndex;
				switch(currModuleIndex){
					case 0: return new EQTypeImage(Resources.music_EQ_peak_hover,Resources.music_EQ_peak_checked,
					                               Resources.music_EQ_ls_hover,Resources.music_EQ_ls_checked,Resources.music_EQ_hs_hover,
					                               Resources.music_EQ_hs_checked);
					case 1: return new EQTypeImage(Resources.mic_EQ_peak_hover,Resources.mic_EQ_peak_checked,
					                               Resources.mic_EQ_ls_hover,Resources.mic_EQ_ls_checked,Resources.mic_EQ_hs_hover,
					                               Resources.mic_EQ_hs_checked);
					case 3: return new EQTypeImage(Resources.effect_EQ_peak_hover,Resources.effect_EQ_peak_checked,
					                               Resources.effect_EQ_ls_hover,Resources.effect_EQ_ls_checked,Resources.effect_EQ_hs_hover,
					                               Resources.effect_EQ_hs_checked);
					case 5: return new EQTypeImage(Resources.main_output_EQ_peak_hover,Resources.main_output_EQ_peak_checked,
					                               Resources.main_output_EQ_ls_hover,Resources.main_output_EQ_ls_checked,Resources.main_output_EQ_hs_hover,
					                               Resources.main_output_EQ_hs_checked);
					case 6: return new EQTypeImage(Resources.aux1_output_EQ_peak_hover,Resources.aux1_output_EQ_peak_checked,
					                               Resources.aux1_output_EQ_ls_hover,Resources.aux1_output_EQ_ls_checked,Resources.aux1_output_EQ_hs_hover,
					                               Resources.aux1_output_EQ_hs_checked);
					case 7: return new EQTypeImage(Resources.aux2_output_EQ_peak_hover,Resources.aux2_output_EQ_peak_checked,
					                               Resources.aux2_output_EQ_ls_hover,Resources.aux2_output_EQ_ls_checked,Resources.aux2_output_EQ_hs_hover,
					                               Resources.aux2_output_EQ_hs_checked);
					case 8: return new EQTypeImage(Resources.sur_output_EQ_peak_hover,Resources.sur_output_EQ_peak_checked,
					                               Resources.sur_output_EQ_ls_hover,Resources.sur_output_EQ_ls_checked,Resources.sur_output_EQ_hs_hover,
					                               Resources.sur_output_EQ_hs_checked);
					default: throw new Exception("索引对应模块没有EQ!");
				}
			} else if(effectorFamily == MEffectorFamily.VX) {
				byte currModuleIndex = module.moduleIndex;
				switch(currModuleIndex){
					case 0: return new EQTypeImage(Resources.music_EQ_peak_hover,Resources.music_EQ_peak_checked,
					                               Resources.music_EQ_ls_hover,Resources.music_EQ_ls_checked,Resources.music_EQ_hs_hover,
					                               Resources.music_EQ_hs_checked);
					case 1: return new EQTypeImage(Resources.mic_EQ_peak_hover,Resources.mic_EQ_peak_checked,
					                               Resources.mic_EQ_ls_hover,Resources.mic_EQ_ls_checked,Resources.mic_EQ_hs_hover,
					                               Resources.mic_EQ_hs_checked);
					case 3: return new EQTypeImage(Resources.effect_EQ_peak_hover,Resources.effect_EQ_peak_checked,
					                               Resources.effect_EQ_ls_hover,Resources.effect_EQ_ls_checked,Resources.effect_EQ_hs_hover,
					                               Resources.effect_EQ_hs_checked);
					case 5: return new EQTypeImage(Resources.main_output_EQ_peak_hover,Resources.main_output_EQ_peak_checked,
					                               Resources.main_output_EQ_ls_hover,Resources.main_output_EQ_ls_checked,Resources.main_output_EQ_hs_hover,
					                               Resources.main_output_EQ_hs_checked);
					case 6: return new EQTypeImage(Resources.aux1_output_EQ_peak_hover,Resources.aux1_output_EQ_peak_checked,
					                               Resources.aux1_output_EQ_ls_hover,Resources.aux1_output_EQ_ls_checked,Resources.aux1_output_EQ_hs_hover,
					                               Resources.aux1_output_EQ_hs_checked);
					case 7: return new EQTypeImage(Resources.aux2_output_EQ_peak_hover,Resources.aux2_output_EQ_peak_checked,
					                               Resources.aux2_output_EQ_ls_hover,Resources.aux2_output_EQ_ls_checked,Resources.aux2_output_EQ_hs_hover,
					                               Resources.aux2_output_EQ_hs_checked);
					case 8: return new EQTypeImage(Resources.sur_output_EQ_peak_hover,Resources.sur_output_EQ_peak_checked,
					                               Resources.sur_output_EQ_ls_hover,Resources.sur_output_EQ_ls_checked,Resources.sur_output_EQ_hs_hover,
					                               Resources.sur_output_EQ_hs_checked);
					default: throw new Exception("索引对应模块没有EQ!");
				}
			} else if(effectorFamily == MEffectorFamily.MX) {
				byte currModuleIndex = module.moduleIndex;
				switch(currModuleIndex)
				{
					case 0: return new EQTypeImage(Resources.music_EQ_peak_hover,Resources.music_EQ_peak_checked,
					                               Resources.music_EQ_ls_hover,Resources.music_EQ_ls_checked,Resources.music_EQ_hs_hover,
					                               Resources.music_EQ_hs_checked);
					case 1: return new EQTypeImage(Resources.mic_EQ_peak_hover,Resources.mic_EQ_peak_checked,
					                               Resources.mic_EQ_ls_hover,Resources.mic_EQ_ls_checked,Resources.mic_EQ_hs_hover,
					                               Resources.mic_EQ_hs_checked);
					case 4: return new EQTypeImage(Resources.effect_EQ_peak_hover,Resources.effect_EQ_peak_checked,
					                               Resources.effect_EQ_ls_hover,Resources.effect_EQ_ls_checked,Resources.effect_EQ_hs_hover,
					                               Resources.effect_EQ_hs_checked);
					case 6: return new EQTypeImage(Resources.main_output_EQ_peak_hover,Resources.main_output_EQ_peak_checked,
					                               Resources.main_output_EQ_ls_hover,Resources.main_output_EQ_ls_checked,Resources.main_output_EQ_hs_hover,
					                               Resources.main_output_EQ_hs_checked);
					case 7: return new EQTypeImage(Resources.aux1_output_EQ_peak_hover,Resources.aux1_output_EQ_peak_checked,
					                               Resources.aux1_output_EQ_ls_hover,Resources.aux1_output_EQ_ls_checked,Resources.aux1_output_EQ_hs_hover,
					                               Resources.aux1_output_EQ_hs_checked);
					case 8: return new EQTypeImage(Resources.aux2_output_EQ_peak_hover,Resources.aux2_output_EQ_peak_checked,
					                               Resources.aux2_output_EQ_ls_hover,Resources.aux2_output_EQ_ls_checked,Resources.aux2_output_EQ_hs_hover,
					                               Resources.aux2_output_EQ_hs_checked);
					case 9: return new EQTypeImage(Resources.sur_output_EQ_peak_hover,Resources.sur_output_EQ_peak_checked,
					                               Resources.sur_output_EQ_ls_hover,Resources.sur_output_EQ_ls_checked,Resources.sur_output_EQ_hs_hover,
					                               Resources.sur_output_EQ_hs_checked);
					default: throw new Exception("索引对应模块没有EQ!");
				}
			}
			throw new Exception("EQGroupPanel.GetEQTypeImage()...没有此家族的效果器产品!");
		}
		#region 有关水平控制条的初始化和对panelEQGroup尺寸的控制
		/// <summary>
		/// Posting lets the first scrollbar read happen after Load returns, once the flow panel has
		/// laid out its adjusters.
		/// </summary>
		void EQGroupPanel_Load(object sender, EventArgs e)
		{
			AsyncInitHScrollbar();
		}
		
		
		/// <summary>
		/// Post queues the handler on the UI message loop and returns at once.
		/// </summary>
		public void AsyncInitHScrollbar()
		{
			syncContext.Post(InitHScrollbarHandler,null);
		}
		
		/// <summary>
		/// Queued so the native bar is read only after any scrolling caused by the focus change has
		/// happened.
		/// </summary>
		public void AsyncUpdateHScrollbar()
		{
			syncContext.Post(UpdateNewHScrollbar,null);
		}
		
		/// <summary>
		/// Set only by InitHScrollbarHandler; while it is false, both update methods return without
		/// touching anything.
		/// </summary>
		bool hScrollIsVisible {
			get{ return hScrollbar.Visible; }
		}
		
		/// <summary>
		/// Shows the custom bar only when the flow panel's native horizontal bar is visible, then
		/// copies the native range. Maximum is nMax + 1 because the native maximum is inclusive;
		/// for example nMax 1199 and nPage 800 give Maximum 1200 and LargeChange 800.
		/// </summary>
		public void InitHScrollbarHandler(object state)
		{
			bool isVisible = Win32API.IsHorizontalScrollBarVisible(panelEQGroup); 
			if(!isVisible) {
				hScrollbar.Visible = false;
				return;
			}
			hScrollbar.Visible = true;
			Win32API.SCROLLINFO scrollInfo = new Win32API.SCROLLINFO();
			// cbSize must hold the struct size and SIF_ALL asks for range, page and both positions
			// in one call.
			scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
			scrollInfo.fMask = (uint)Win32API.SIF.SIF_ALL;
			
			Win32API.GetScrollInfo(panelEQGroup.Handle,(int)Win32API.Bar.SB_HORZ,ref scrollInfo);// 水平滚动条
			
			hScrollbar.Maximum = scrollInfo.nMax + 1;
			hScrollbar.LargeChange = (int)scrollInfo.nPage;
			hScrollbar.Value = scrollInfo.nPos;
		}
		
		/// <summary>
		/// Returns the native bar's current nPos for the flow panel.
		/// </summary>
		int GetHScrollBarPos()
		{
			Win32API.SCROLLINFO scrollInfo = new Win32API.SCROLLINFO();
			scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
			scrollInfo.fMask = (uint)Win32API.SIF.SIF_ALL;
			
			Win32API.GetScrollInfo(panelEQGroup.Handle,(int)Win32API.Bar.SB_HORZ,ref scrollInfo);
			return scrollInfo.nPos;
		}
		
		/// <summary>
		/// Snaps the view to whole adjusters by rounding the value down to a multiple of the
		/// adjuster width. With a width of 80, a value of 250 gives 240. Nothing happens when the
		/// snapped value equals the panel's current scroll value.
		/// </summary>
		void hScrollbar_Scroll(object sender, EventArgs e)
		{
			int clientWidth = EQAdjuster.DefaultClientSize.Width;
			
			int newValue = (hScrollbar.Value / clientWidth) * clientWidth;
			
			if(newValue != panelEQGroup.HorizontalScroll.Value) {
				panelEQGroup.HorizontalScroll.Value = newValue;
				// After scrolling the panel, the native bar is updated to match the custom one.
				UpdateOwnHScrollbar();
			}	
		}
		
		/// <summary>
		/// Earlier queued positions are discarded, since only the last one matters for the view.
		/// </summary>
		void UpdateViewFromScrollbar(object state)
		{
			if(scrollbarLocation.Count > 0) {
				int pos = scrollbarLocation[scrollbarLocation.Count - 1];
				panelEQGroup.HorizontalScroll.Value = pos;
				UpdateOwnHScrollbar();
			
				scrollbarLocation.Clear();
			}
		}
		
		/// <summary>
		/// Reads the full native SCROLLINFO first so the range and page stay as they are, then
		/// overwrites only nPos and nTrackPos with the custom bar's value and redraws.
		/// </summary>
		void UpdateOwnHScrollbar()
		{
			if(!hScrollIsVisible)  {
				return;
			}
			Win32API.SCROLLINFO scrollInfo = new Win32API.SCROLLINFO();
			scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
			scrollInfo.fMask = (uint)Win32API.SIF.SIF_ALL;
			
			Win32API.GetScrollInfo(panelEQGroup.Handle,(int)Win32API.Bar.SB_HORZ,ref scrollInfo);// 水平滚动条

			scrollInfo.nPos = hScrollbar.Value;
			scrollInfo.nTrackPos = hScrollbar.Value;
			Win32API.SetScrollInfo(panelEQGroup.Handle,(int)Win32API.Bar.SB_HORZ,ref scrollInfo,true);// 水平滚动条
		}
		/// <summary>
		/// 此函数务必发生在控件EQAdjuster自动获取焦点期间，和
		/// ActiveEQIndexUpdated函数配合使用
		/// </summary>
		/// <param name="state"></param>
		void UpdateNewHScrollbar(object state)
		{
			if(!hScrollIsVisible)  {
				return;
			}
			Win32API.SCROLLINFO scrollInfo = new Win32API.SCROLLINFO();
			scrollInfo.cbSize = (uint)Marshal.SizeOf(scrollInfo);
			scrollInfo.fMask = (uint)Win32API.SIF.SIF_ALL;
			
			Win32API.GetScrollInfo(panelEQGroup.Handle,(int)Win32API.Bar.SB_HORZ,ref scrollInfo);

			hScrollbar.Value = scrollInfo.nTrackPos;
		}
		#endregion
		#endregion
		//更新语言
		public void UpdateDisplayLanguage()
		{
			// Label texts come from the localization table, and the title is refreshed from the
			// module only once one is bound.
			labelFilterType.Text = localization["eq.type"];
			labelGain.Text = localization["eq.gain"];
			labelFreq.Text = localization["eq.freq"];
			labelQ.Text = localization["eq.q"];
			if(module != null) {
				labelTitle.Text = module.eqGroupLabel;
			}
		}
		
		/// <summary>
		/// Disposes the designer container when it exists; the adjusters are child controls and are
		/// disposed together with the control tree.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// panelEQGroup has AutoScroll on and WrapContents off, so the adjusters sit in one row and
		/// overflow sideways to produce the native bar. The custom bar starts hidden, and
		/// InitHScrollbarHandler replaces its initial range of 1200 and 800.
		/// </summary>
		void InitializeComponent()
		{
			this.panelEQ = new gtPanel();
			this.hScrollbar = new HScrollbar();
			this.labelQ = new gtLabel();
			this.panelEQGroup = new gtFlowLayoutPanel();
			this.labelGain = new gtLabel();
			this.labelTitle = new gtLabel();
			this.labelFilterType = new gtLabel();
			this.labelFreq = new gtLabel();
			this.panelEQ.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEQ
			// 
			this.panelEQ.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelEQ.Controls.Add(this.hScrollbar);
			this.panelEQ.Controls.Add(this.labelQ);
			this.panelEQ.Controls.Add(this.panelEQGroup);
			this.panelEQ.Controls.Add(this.labelGain);
			this.panelEQ.Controls.Add(this.labelTitle);
			this.panelEQ.Controls.Add(this.labelFilterType);
			this.panelEQ.Controls.Add(this.labelFreq);
			this.panelEQ.FillColor = Color.FromArgb(32, 32, 32);
			this.panelEQ.ForeColor = Color.LightGray;
			this.panelEQ.Location = new Point(0, 0);
			this.panelEQ.Name = "panelEQ";
			this.panelEQ.Padding = new Padding(0, 8, 0, 0);
			this.panelEQ.Radius = 18;
			this.panelEQ.RectColor = Color.Black;
			this.panelEQ.ShowRect = true;
			this.panelEQ.Size = new Size(878, 264);
			this.panelEQ.TabIndex = 36;
			this.panelEQ.title = null;
			this.panelEQ.titleHeight = 20;
			// 
			// hScrollbar
			// 
			this.hScrollbar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.hScrollbar.BtnWidth = 18;
			this.hScrollbar.ConerRadius = 7;
			this.hScrollbar.FillColor = Color.FromArgb(64, 64, 64);
			this.hScrollbar.IsRadius = true;
			this.hScrollbar.IsShowRect = true;
			this.hScrollbar.LargeChange = 800;
			this.hScrollbar.Location = new Point(62, 239);
			this.hScrollbar.Maximum = 1200;
			this.hScrollbar.Minimum = 0;
			this.hScrollbar.Name = "hScrollbar";
			this.hScrollbar.RectColor = Color.FromArgb(80, 80, 80);
			this.hScrollbar.RectWidth = 1;
			this.hScrollbar.Size = new Size(800, 18);
			this.hScrollbar.SmallChange = 51;
			this.hScrollbar.TabIndex = 34;
			this.hScrollbar.Text = "hScrollbar";
			this.hScrollbar.ThumbColor = Color.Gray;
			this.hScrollbar.Value = 0;
			this.hScrollbar.Visible = false;
			this.hScrollbar.Scroll += new EventHandler(this.hScrollbar_Scroll);
			// 
			// labelQ
			// 
			this.labelQ.alignment = gtLabel.AlignMent.Right;
			this.labelQ.BackColor = Color.Transparent;
			this.labelQ.ForeColor = Color.FromArgb(224, 224, 224);
			this.labelQ.Location = new Point(8, 212);
			this.labelQ.Name = "labelQ";
			this.labelQ.Size = new Size(48, 23);
			this.labelQ.TabIndex = 35;
			this.labelQ.Text = "Q值:";
			// 
			// panelEQGroup
			// 
			this.panelEQGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.panelEQGroup.AutoScroll = true;
			this.panelEQGroup.BackColor = Color.Transparent;
			this.panelEQGroup.BackgroundImageLayout = ImageLayout.None;
			this.panelEQGroup.Location = new Point(62, 25);
			this.panelEQGroup.Margin = new Padding(0);
			this.panelEQGroup.Name = "panelEQGroup";
			this.panelEQGroup.Size = new Size(800, 232);
			this.panelEQGroup.TabIndex = 1;
			this.panelEQGroup.WrapContents = false;
			// 
			// labelGain
			// 
			this.labelGain.alignment = gtLabel.AlignMent.Right;
			this.labelGain.BackColor = Color.Transparent;
			this.labelGain.ForeColor = Color.FromArgb(224, 224, 224);
			this.labelGain.Location = new Point(8, 158);
			this.labelGain.Name = "labelGain";
			this.labelGain.Size = new Size(48, 23);
			this.labelGain.TabIndex = 35;
			this.labelGain.Text = "增益:";
			// 
			// labelTitle
			// 
			this.labelTitle.alignment = gtLabel.AlignMent.Left;
			this.labelTitle.BackColor = Color.Transparent;
			this.labelTitle.ForeColor = Color.FromArgb(224, 224, 224);
			this.labelTitle.Location = new Point(12, 6);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new Size(128, 19);
			this.labelTitle.TabIndex = 35;
			this.labelTitle.Text = "X段EQ";
			// 
			// labelFilterType
			// 
			this.labelFilterType.alignment = gtLabel.AlignMent.Right;
			this.labelFilterType.BackColor = Color.Transparent;
			this.labelFilterType.ForeColor = Color.FromArgb(224, 224, 224);
			this.labelFilterType.Location = new Point(8, 104);
			this.labelFilterType.Name = "labelFilterType";
			this.labelFilterType.Size = new Size(48, 23);
			this.labelFilterType.TabIndex = 35;
			this.labelFilterType.Text = "类型";
			// 
			// labelFreq
			// 
			this.labelFreq.alignment = gtLabel.AlignMent.Right;
			this.labelFreq.BackColor = Color.Transparent;
			this.labelFreq.ForeColor = Color.FromArgb(224, 224, 224);
			this.labelFreq.Location = new Point(8, 185);
			this.labelFreq.Name = "labelFreq";
			this.labelFreq.Size = new Size(48, 23);
			this.labelFreq.TabIndex = 35;
			this.labelFreq.Text = "频率:";
			// 
			// EQGroupPanel
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = Color.Transparent;
			this.BackgroundImageLayout = ImageLayout.Stretch;
			this.Controls.Add(this.panelEQ);
			this.DoubleBuffered = true;
			this.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
			this.Name = "EQGroupPanel";
			this.Size = new Size(878, 264);
			this.Load += new EventHandler(this.EQGroupPanel_Load);
			this.panelEQ.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

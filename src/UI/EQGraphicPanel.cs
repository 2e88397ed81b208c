/*
 * Draws an equalizer graph for one bound module and lets the user edit that module's EQ bands and
 * high-pass and low-pass filters by mouse and keyboard. A mouse-down picks the nearest point
 * within a radius, mouse moves drag it, and mouse-up drops it. Mapped keys and the wheel step the
 * active item's gain, frequency, Q or mode. Every edit is written to the model, pushed back
 * through the module's UpdateEQFromGraphicPanel or UpdateXPFFromGraphicPanel, and followed by an
 * immediate repaint. Double-click switches between the module's own curve and an overlay of the
 * group's curves, and module bus events also trigger repaints.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GARDENIA.Common;
using GARDENIA.Core;
using GARDENIA.Tools;

namespace GARDENIA.UI
{
	/// <summary>
	/// A transparent, double-buffered, focusable control whose painting is delegated to the bound
	/// module's EQGraphic objects.
	/// </summary>
	[ToolboxItem(true)]
	public class EQGraphicPanel : Control
	{
		/// <summary>
		/// Signature of the parameterless key actions stored in key2EventMap.
		/// </summary>
		private delegate void DelVoidCallback();

		/// <summary>
		/// Pixels of horizontal right-drag per Q index step; integer division means a 30 px drag
		/// moves Q by 2 steps and an 11 px drag moves it by none.
		/// </summary>
		private const int qIndex2offsetX = 12;

		/// <summary>
		/// The module whose graph is shown; null until BindingModule runs, and every operation
		/// checks for null first.
		/// </summary>
		private ModuleBase module;

		/// <summary>
		/// Other modules in the same group; their curves are drawn as inactive overlays in global
		/// view. May be null.
		/// </summary>
		private ModuleBase[] otherModulesInTheGroups;

		/// <summary>
		/// The point being dragged; set in SelectPoint, cleared on mouse-up, and MovePoint does
		/// nothing while it is null.
		/// </summary>
		private EQGraphicPoint selectedPoint;

		/// <summary>
		/// Point center minus cursor at mouse-down, so a drag keeps the grab position: cursor
		/// (100,50) on center (104,47) gives (4,-3).
		/// </summary>
		private PointF offset;

		/// <summary>
		/// Cursor position at mouse-down; right-drags measure their Q change from here, not from
		/// the previous move.
		/// </summary>
		private Point lastMouseDown;

		/// <summary>
		/// Q index of the grabbed point at mouse-down, the base that the right-drag offset is added
		/// to.
		/// </summary>
		private short qIndexMouseDown;

		/// <summary>
		/// Time the last mapped key acted, used to throttle repeats of the same key.
		/// </summary>
		private DateTime lastKeydownTimestamp = DateTime.Now;

		/// <summary>
		/// Last mapped key that acted; reset on key-up so the next press of that key acts at once.
		/// </summary>
		private Keys lastKey = Keys.None;

		/// <summary>
		/// Maps each handled key to its action; filled in Init.
		/// </summary>
		private Dictionary<Keys, DelVoidCallback> key2EventMap;

		private IContainer components;

		/// <summary>
		/// When true and a group is bound, PaintGraphic overlays the group's curves; toggled by
		/// double-click.
		/// </summary>
		private bool isShowGlobalEQ { get; set; }

		/// <summary>
		/// The module that edits act on: the secondary module when the bound module has it
		/// activated, else the bound module. Can be null in either case.
		/// </summary>
		private ModuleBase currModule
		{
			get
			{
				if (module != null)
				{
					if (module.isSecondaryModuleActivated)
					{
						return module.secondaryModule;
					}
					return module;
				}
				return null;
			}
		}

		/// <summary>
		/// Graph used for hit-testing, chosen the same way as currModule; null if nothing is bound
		/// or the activated secondary module is missing.
		/// </summary>
		private EQGraphic eqGraphic
		{
			get
			{
				if (module != null)
				{
					if (module.isSecondaryModuleActivated)
					{
						if (module.secondaryModule == null)
						{
							return null;
						}
						return module.secondaryModule.eqGraphic;
					}
					return module.eqGraphic;
				}
				return null;
			}
		}

		/// <summary>
		/// Read fresh on every access, so it reflects whatever instance EQGraphicHelper currently
		/// holds.
		/// </summary>
		private EQGraphicHelper eqGraphicHelper => EQGraphicHelper.GetCurrInstance();

		public EQGraphicPanel()
		{
			// Creates the components container before Init sets the styles and the key map.
			InitializeComponent();
			Init();
		}

		/// <summary>
		/// Binds a new module; module_ must not be null because it is dereferenced at once.
		/// </summary>
		public void BindingModule(ModuleBase module_, ModuleBase[] otherModulesInTheGroups_)
		{
			// Unhook the previous module first so its bus no longer triggers repaints on this
			// panel.
			if (module != null)
			{
				module.eventBus.RemoveHandler(EQGraphicNeedToBeUpdatedHandler);
			}
			module = module_;
			// Graphics of the module and every group member are initialised before the first
			// repaint.
			module.InitEQNormalGraphic();
			otherModulesInTheGroups = otherModulesInTheGroups_;
			if (otherModulesInTheGroups != null)
			{
				ModuleBase[] array = otherModulesInTheGroups;
				foreach (ModuleBase moduleBase in array)
				{
					moduleBase.InitEQNormalGraphic();
				}
			}
			UpdateGraphic();
			// The handler is registered only after the first repaint.
			module.eventBus.RegisterHandler(EQGraphicNeedToBeUpdatedHandler);
		}

		/// <summary>
		/// Refreshes the display after data changes; does nothing if no module is bound.
		/// </summary>
		public void UpdateUIFromData()
		{
			if (module != null)
			{
				// The bound module's graphic is fully reinitialised, while group members only
				// refresh their frequency-response graphic.
				module.InitEQNormalGraphic();
				if (otherModulesInTheGroups != null)
				{
					ModuleBase[] array = otherModulesInTheGroups;
					foreach (ModuleBase moduleBase in array)
					{
						moduleBase.UpdateEQNormalFreqRespGraphic();
					}
				}
				UpdateGraphic();
			}
		}

		private void Init()
		{
			// AllPaintingInWmPaint, DoubleBuffer and UserPaint together give flicker-free drawing
			// done wholly in OnPaint.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			// Selectable lets Focus() in OnMouseDown succeed, so key presses reach
			// ProcessDialogKey.
			SetStyle(ControlStyles.Selectable, true);
			SetStyle(ControlStyles.StandardDoubleClick, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.UserPaint, true);
			// Transparent back colour needs SupportsTransparentBackColor, set just above.
			base.BackColor = Color.Transparent;
			key2EventMap = new Dictionary<Keys, DelVoidCallback>
			{
				{
					Keys.Up,
					UpOperation
				},
				{
					Keys.Down,
					DownOperation
				},
				{
					Keys.Left,
					LeftOperation
				},
				{
					Keys.Right,
					RightOperation
				},
				{
					Keys.Home,
					HomeOperation
				},
				{
					Keys.End,
					EndOperation
				},
				{
					Keys.Add,
					AddOperation
				},
				{
					Keys.Subtract,
					SubtractOperation
				}
			};
		}

		/// <summary>
		/// The resize hook is not attached by the constructor; callers attach and detach it with
		/// this pair.
		/// </summary>
		public void RegisterSizeChangedHandler()
		{
			base.Resize += EQGraphicPanel_Resize;
		}

		public void RemoveSizeChangedHandler()
		{
			base.Resize -= EQGraphicPanel_Resize;
		}

		/// <summary>
		/// Passes the current size to EQGraphicHelper.GetInstance, skipped while the size is empty,
		/// such as before layout.
		/// </summary>
		public void InitPanelSize()
		{
			if (!base.Size.IsEmpty)
			{
				EQGraphicHelper.GetInstance(base.Size);
			}
		}

		private void EQGraphicPanel_Resize(object sender, EventArgs e)
		{
			PanelSizeChanged();
		}

		/// <summary>
		/// On a non-empty size, hands the new size to EQGraphicHelper and reinitialises the
		/// graphics of the bound module and every group member.
		/// </summary>
		private void PanelSizeChanged()
		{
			if (!base.Size.IsEmpty)
			{
				LogHelper.WriteInfo("EQGraphicPanel Size:{0}", base.Size);
				EQGraphicHelper.GetInstance(base.Size);
				if (module != null)
				{
					module.InitEQNormalGraphic();
				}
				if (otherModulesInTheGroups != null)
				{
					ModuleBase[] array = otherModulesInTheGroups;
					foreach (ModuleBase moduleBase in array)
					{
						moduleBase.InitEQNormalGraphic();
					}
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Selection comes before Focus so the click's hit-test runs first; focus then routes
			// keys to this control.
			SelectPoint(e.Location);
			Focus();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Runs on every move; MovePoint returns at once unless a point was grabbed.
			MovePoint(e.Location, e.Button);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Releasing any button ends the drag.
			StopOperation();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// Wheel up runs the Up key action and wheel down runs the Down key action; a zero
			// delta counts as down.
			if (e.Delta > 0)
			{
				UpOperation();
			}
			else
			{
				DownOperation();
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			// Toggling alone changes nothing on screen without a group, so the repaint is skipped
			// then.
			isShowGlobalEQ = !isShowGlobalEQ;
			if (otherModulesInTheGroups != null)
			{
				UpdateGraphic();
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			// Only releasing the last acting key clears it, so releasing some other key leaves the
			// throttle in place.
			if (e.KeyCode == lastKey)
			{
				lastKey = Keys.None;
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Arrow and navigation keys arrive here before OnKeyDown, so mapped keys are caught
			// here.
			if (key2EventMap.ContainsKey(keyData))
			{
				// A different key always acts. The same key acts again only when the Milliseconds
				// component of the elapsed time is at least 250.
				if (lastKey != keyData || (DateTime.Now - lastKeydownTimestamp).Milliseconds >= 250)
				{
					lastKey = keyData;
					lastKeydownTimestamp = DateTime.Now;
					key2EventMap[keyData]();
				}
				// Returning false without calling base stops the default dialog handling, such as
				// arrow-key focus moves, for mapped keys, including throttled presses.
				return false;
			}
			return base.ProcessDialogKey(keyData);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			PaintGraphic(pe.Graphics);
		}

		/// <summary>
		/// Paints nothing until a module with a graph is bound; all drawing uses the bound module's
		/// eqGraphic.
		/// </summary>
		private void PaintGraphic(Graphics g)
		{
			if (module == null || module.eqGraphic == null)
			{
				return;
			}
			// Global view paints in layers: background, then each group member's curve as
			// inactive, then the foreground on top. Null members are skipped.
			if (isShowGlobalEQ && otherModulesInTheGroups != null)
			{
				module.eqGraphic.PaintNormalBackground(g);
				ModuleBase[] array = otherModulesInTheGroups;
				foreach (ModuleBase moduleBase in array)
				{
					if (moduleBase != null && moduleBase.eqGraphic != null)
					{
						moduleBase.eqGraphic.PaintNormalFreqRespInactiveCurve(g);
					}
				}
				module.eqGraphic.PaintForeground(g);
			}
			else
			{
				module.eqGraphic.PaintNormal(g);
			}
		}

		/// <summary>
		/// Up raises the active EQ's gain or the active filter's frequency. Each change needs the
		/// module and item permission flags and is pushed to the module and repainted.
		/// </summary>
		private void UpOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged && currModule.eqGroup.currEQ.gainCanBeIncreased)
				{
					currModule.eqGroup.currEQ.GainIncrease();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpfFreqCanBeChanged && currModule.hpf.freqCanBeIncreased)
				{
					currModule.hpf.FreqIncrease();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Freq);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.freqCanBeIncreased)
			{
				currModule.lpf.FreqIncrease();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Freq);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// Mirror of UpOperation: lowers EQ gain or filter frequency under the same checks.
		/// </summary>
		private void DownOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged && currModule.eqGroup.currEQ.gainCanBeDecreased)
				{
					currModule.eqGroup.currEQ.GainDecrease();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpfFreqCanBeChanged && currModule.hpf.freqCanBeDecreased)
				{
					currModule.hpf.FreqDecrease();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Freq);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.freqCanBeDecreased)
			{
				currModule.lpf.FreqDecrease();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Freq);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// Left lowers the EQ's frequency; for filters it does the same as DownOperation.
		/// </summary>
		private void LeftOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged && currModule.eqGroup.currEQ.freqCanBeDecreased)
				{
					currModule.eqGroup.currEQ.FreqDecrease();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpfFreqCanBeChanged && currModule.hpf.freqCanBeDecreased)
				{
					currModule.hpf.FreqDecrease();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Freq);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.freqCanBeDecreased)
			{
				currModule.lpf.FreqDecrease();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Freq);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// Right raises the EQ's frequency; for filters it does the same as UpOperation.
		/// </summary>
		private void RightOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged && currModule.eqGroup.currEQ.freqCanBeIncreased)
				{
					currModule.eqGroup.currEQ.FreqIncrease();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpfFreqCanBeChanged && currModule.hpf.freqCanBeIncreased)
				{
					currModule.hpf.FreqIncrease();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Freq);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.freqCanBeIncreased)
			{
				currModule.lpf.FreqIncrease();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Freq);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// Home steps the EQ to its previous mode or the filter to its previous type; filters
		/// report FilterElement.Type.
		/// </summary>
		private void HomeOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged)
				{
					currModule.eqGroup.currEQ.Change2PrevMode();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpf.typeCanChanged)
				{
					currModule.hpf.Change2PrevType();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Type);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.typeCanChanged)
			{
				currModule.lpf.Change2PrevType();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Type);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// End steps to the next EQ mode or filter type, mirroring HomeOperation.
		/// </summary>
		private void EndOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged)
				{
					currModule.eqGroup.currEQ.Change2NextMode();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpf.typeCanChanged)
				{
					currModule.hpf.Change2NextType();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Type);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.typeCanChanged)
			{
				currModule.lpf.Change2NextType();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Type);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// The Add key raises Q; filter Q changes check only the filter's own qCanBeIncreased flag.
		/// </summary>
		private void AddOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged && currModule.eqGroup.currEQ.qCanBeIncreased)
				{
					currModule.eqGroup.currEQ.QIncrease();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpf.qCanBeIncreased)
				{
					currModule.hpf.QIncrease();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Q);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.qCanBeIncreased)
			{
				currModule.lpf.QIncrease();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Q);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// The Subtract key lowers Q, mirroring AddOperation.
		/// </summary>
		private void SubtractOperation()
		{
			if (currModule == null)
			{
				return;
			}
			if (currModule.activeItem == ActiveItem.EQ)
			{
				if (currModule.eqGroup != null && currModule.eqCanBeChanged && currModule.eqGroup.currEQ.canBeChanged && currModule.eqGroup.currEQ.qCanBeDecreased)
				{
					currModule.eqGroup.currEQ.QDecrease();
					currModule.UpdateEQFromGraphicPanel(currModule.eqGroup.currEQ);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.HPF)
			{
				if (currModule.hpf != null && currModule.hpf.qCanBeDecreased)
				{
					currModule.hpf.QDecrease();
					currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Q);
					UpdateGraphic();
				}
			}
			else if (currModule.activeItem == ActiveItem.LPF && currModule.lpf != null && currModule.lpf.qCanBeDecreased)
			{
				currModule.lpf.QDecrease();
				currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Q);
				UpdateGraphic();
			}
		}

		/// <summary>
		/// Grabs the point nearest the cursor, makes its item active and records drag start state.
		/// </summary>
		private void SelectPoint(Point cursor)
		{
			if (currModule == null || eqGraphic == null || eqGraphic.allPointList == null || eqGraphic.allPointList.Length == 0)
			{
				return;
			}
			float minDistance = float.MaxValue;
			short nearestIndex = -1;
			// Linear nearest-point search; the strict comparison keeps the first point on a tie.
			for (short i = 0; i < eqGraphic.allPointList.Length; i = (short)(i + 1))
			{
				PointF center = eqGraphic.allPointList[i].center;
				float distance = EQGraphic.CalcDistance(center, cursor);
				if (distance < minDistance)
				{
					nearestIndex = i;
					minDistance = distance;
				}
			}
			// A point is grabbed only if it lies within activeEQRadius, inclusive; a click farther
			// away selects nothing.
			if (nearestIndex >= 0 && !(minDistance > EQGraphic.activeEQRadius))
			{
				lastMouseDown = cursor;
				offset = new PointF(eqGraphic.allPointList[nearestIndex].center.X - (float)cursor.X, eqGraphic.allPointList[nearestIndex].center.Y - (float)cursor.Y);
				EQPointType type = eqGraphic.allPointList[nearestIndex].type;
				// The index into allPointList is also used as the EQ band index, so only indices
				// below eqPoints.Length are taken as EQ bands.
				if (type == EQPointType.EQ && eqGraphic.eqPoints != null && nearestIndex < eqGraphic.eqPoints.Length)
				{
					selectedPoint = eqGraphic.allPointList[nearestIndex];
					// Activating a different band notifies observers through CurrEQIndexChanged
					// and repaints; clicking the already active band does neither.
					if (currModule.activeItem != ActiveItem.EQ || currModule.eqGroup.currEQIndex != nearestIndex)
					{
						currModule.activeItem = ActiveItem.EQ;
						currModule.eqGroup.currEQIndex = nearestIndex;
						CurrEQIndexChanged();
						UpdateGraphic();
					}
					// Snapshot for right-drag Q edits, which are computed from mouse-down, not
					// incrementally.
					qIndexMouseDown = currModule.eqGroup.currEQ.qIndex;
				}
				else if (type == EQPointType.HPF)
				{
					selectedPoint = eqGraphic.hpfPoint;
					if (currModule.activeItem != ActiveItem.HPF)
					{
						currModule.activeItem = ActiveItem.HPF;
						UpdateGraphic();
					}
					qIndexMouseDown = currModule.hpf.filterQIndex;
				}
				else if (type == EQPointType.LPF)
				{
					selectedPoint = eqGraphic.lpfPoint;
					if (currModule.activeItem != ActiveItem.LPF)
					{
						currModule.activeItem = ActiveItem.LPF;
						UpdateGraphic();
					}
					qIndexMouseDown = currModule.lpf.filterQIndex;
				}
			}
		}

		/// <summary>
		/// Applies a drag to the grabbed point; left button edits position, right button edits Q.
		/// </summary>
		private void MovePoint(Point cursor, MouseButtons mb)
		{
			if (selectedPoint == null || eqGraphicHelper == null)
			{
				return;
			}
			// Cursor plus grab offset gives where the point's center should go.
			PointF pointF = new PointF((float)cursor.X + offset.X, (float)cursor.Y + offset.Y);
			if (selectedPoint.type == EQPointType.EQ)
			{
				if (currModule.eqGroup == null || !currModule.eqCanBeChanged || !currModule.eqGroup.currEQ.canBeChanged)
				{
					return;
				}
				EQPoint eqPoint = selectedPoint as EQPoint;
				if (mb == MouseButtons.Left)
				{
					// The target position is snapped to the nearest frequency and gain indices;
					// the module is updated only when an index changes.
					short freqIndex = eqGraphicHelper.PanelX2NearestEQFreq(pointF.X);
					short gainIndex = eqGraphicHelper.PanelY2NearestGain(pointF.Y);
					if (eqPoint.eq.freqIndex != freqIndex || eqPoint.eq.gainIndex != gainIndex)
					{
						eqPoint.eq.freqIndex = freqIndex;
						eqPoint.eq.gainIndex = gainIndex;
						currModule.UpdateEQFromGraphicPanel(eqPoint.eq);
						UpdateGraphic();
					}
				}
				else if (mb == MouseButtons.Right)
				{
					// Horizontal distance from mouse-down divided by 12 px, truncated toward zero;
					// a 25 px drag left gives -2 steps.
					short qOffset = (short)((cursor.X - lastMouseDown.X) / qIndex2offsetX);
					// The band's ConstrainQ limits the result; filters below use
					// Utils.ConstrainValue with their Q limits.
					short newQIndex = eqPoint.eq.ConstrainQ((short)(qIndexMouseDown + qOffset));
					if (newQIndex != eqPoint.eq.qIndex)
					{
						eqPoint.eq.qIndex = newQIndex;
						currModule.UpdateEQFromGraphicPanel(eqPoint.eq);
						UpdateGraphic();
					}
				}
			}
			else if (selectedPoint.type == EQPointType.HPF)
			{
				HPFPoint hpfPoint = selectedPoint as HPFPoint;
				if (mb == MouseButtons.Left)
				{
					// Left-drag of the high-pass point is blocked when the module forbids its
					// frequency changes.
					if (!currModule.hpfFreqCanBeChanged)
					{
						return;
					}
					short freqIndex = eqGraphicHelper.PanelX2NearestFilterFreq(pointF.X);
					// The snapped frequency index is limited by the filter's ConstrainFreqIndex
					// before comparing.
					freqIndex = hpfPoint.filter.ConstrainFreqIndex(freqIndex);
					if (hpfPoint.filter.filterFreqIndex != freqIndex)
					{
						hpfPoint.filter.filterFreqIndex = freqIndex;
						currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Freq);
						UpdateGraphic();
					}
				}
				else
				{
					// Any button other than right, or a filter with fixed Q, ends the move here.
					if (mb != MouseButtons.Right || !hpfPoint.filter.qCanBeChanged)
					{
						return;
					}
					short qOffset = (short)((cursor.X - lastMouseDown.X) / qIndex2offsetX);
					short newQIndex = Utils.ConstrainValue((short)(qIndexMouseDown + qOffset), hpfPoint.filter.qLowerLimitIndex, hpfPoint.filter.qUpperLimitIndex);
					if (newQIndex != hpfPoint.filter.filterQIndex)
					{
						hpfPoint.filter.filterQIndex = newQIndex;
						currModule.UpdateXPFFromGraphicPanel(XPFilterType.HighPass, FilterElement.Q);
						UpdateGraphic();
					}
				}
			}
			else
			{
				// A point of any other type is ignored.
				if (selectedPoint.type != EQPointType.LPF)
				{
					return;
				}
				LPFPoint lpfPoint = selectedPoint as LPFPoint;
				if (mb == MouseButtons.Left)
				{
					short freqIndex = eqGraphicHelper.PanelX2NearestFilterFreq(pointF.X);
					freqIndex = lpfPoint.filter.ConstrainFreqIndex(freqIndex);
					if (lpfPoint.filter.filterFreqIndex != freqIndex)
					{
						// The new index is written through currModule.lpf rather than through the
						// point's own filter reference.
						currModule.lpf.filterFreqIndex = freqIndex;
						currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Freq);
						UpdateGraphic();
					}
				}
				else
				{
					if (mb != MouseButtons.Right || !lpfPoint.filter.qCanBeChanged)
					{
						return;
					}
					short qOffset = (short)((cursor.X - lastMouseDown.X) / qIndex2offsetX);
					short newQIndex = Utils.ConstrainValue((short)(qIndexMouseDown + qOffset), lpfPoint.filter.qLowerLimitIndex, lpfPoint.filter.qUpperLimitIndex);
					if (newQIndex != lpfPoint.filter.filterQIndex)
					{
						lpfPoint.filter.filterQIndex = newQIndex;
						currModule.UpdateXPFFromGraphicPanel(XPFilterType.LowPass, FilterElement.Q);
						UpdateGraphic();
					}
				}
			}
		}

		/// <summary>
		/// Ends the drag by clearing the selection, so later moves do nothing until the next grab.
		/// </summary>
		private void StopOperation()
		{
			selectedPoint = null;
		}

		/// <summary>
		/// Invalidate marks the control dirty and Update paints it at once, so the graph is current
		/// before the caller continues.
		/// </summary>
		public void UpdateGraphic()
		{
			Invalidate();
			Update();
		}

		/// <summary>
		/// Bus handler on the bound module; repaints only for EQGraphicNeedToBeUpdated and ignores
		/// other event types.
		/// </summary>
		private void EQGraphicNeedToBeUpdatedHandler(object sender, EventBusArgs args)
		{
			if (args.type == EventType.EQGraphicNeedToBeUpdated)
			{
				UpdateGraphic();
			}
		}

		/// <summary>
		/// Tells the current module's bus that the active band was changed from the graph, so other
		/// listeners can follow.
		/// </summary>
		private void CurrEQIndexChanged()
		{
			if (currModule != null)
			{
				currModule.eventBus.NotifyObeserver(new CurrEQIndexChangedFromGraphicArgs());
			}
		}

		/// <summary>
		/// Disposes the components container with the control when disposing from code.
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
}

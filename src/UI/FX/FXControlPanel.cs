/*
 * Hosts the FX effector's controls: an EQ group with reset and bypass, the drcdre, compressor and
 * limiter panels, a hidden volume slider, and buttons that recall or save device presets and that
 * export or import the effector model as an XML file. BindingController connects the sub-panels to
 * modules of mController.fxEffectorModel and registers CommStateChanged on the controller's event
 * bus. Bus events are posted through the SynchronizationContext captured in the constructor, and
 * they then enable, disable or relabel the preset buttons. Preset indices are named in the static
 * presetNameMap: 0 to 6 are built-in styles, 7 to 16 are custom slots and 17 is off. Recall and
 * upload requests go out as event bus messages, while saving a slot calls the system module
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using GARDENIA.Core;
using GARDENIA.Misc;
using GARDENIA.Comm;
using GARDENIA.Effectors;
using GARDENIA.Effectors.FX;
using GARDENIA.Effectors.FX.Modules;
using GARDENIA.Common;
using GARDENIA.Tools;

namespace GARDENIA.UI.FX{
	public class FXControlPanel:PanelBase
	{
		/// <summary>
		/// Static, so every FXControlPanel instance writes to and reads from this one table. Keys
		/// are device preset indices and values are localized names.
		/// </summary>
		private static readonly Dictionary<short,string> presetNameMap = new Dictionary<short, string>();
		/// <summary>
		/// First custom slot index. Zero-based custom slot i maps to i + 7, so the ten slots span
		/// indices 7 to 16.
		/// </summary>
		private const short CustomerPresetIndex = 7;
        private const int K19CustomPresetStartIndex = 7;
        /// <summary>
        /// Index of the "off" entry, which is 17, one past the last custom slot.
        /// </summary>
        private const int K19EQOffPresetStartIndex = 17;
		/// <summary>
		/// Taken from mController.fxEffectorModel in BindingController, and null until that call.
		/// </summary>
		private EQModule eqModule;
		private ExtendedFunctionModule extendedModule;
		/// <summary>
		/// Captured on the constructing thread so that ProcessCommEvent can be posted back to it.
		/// The panel must be built where SynchronizationContext.Current is set, otherwise this
		/// field stays null.
		/// </summary>
		private SynchronizationContext syncContext;
        /// <summary>
        /// Maps each menu item to the preset index it recalls. UpdateDisplayLanguage also walks
        /// these keys to set the item captions.
        /// </summary>
        private Dictionary<ToolStripMenuItem, short> recallPresetMap;
        private Dictionary<ToolStripMenuItem, short> savePresetMap;

		/// <summary>
		/// Owns the two context menus, which are created with this container and released in
		/// Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private EQGroupPanel eqGroupPanel;
		private EQResetAndByPassPanel eqResetAndByPassPanel;
		private FXCompressorPanel compressorPanel;
		private FXLimiterPanel limiterPanel;
		private FXDRCDREPanel drcdrePanel;
		private HSliderParam sliderVolume;
		private gtLabel lblVolume;
		private ContextMenuStrip cmsRecallPreset;
		private ToolStripMenuItem tsmiRecallJazz;
		private ToolStripMenuItem tsmiRecallRock;
		private ToolStripMenuItem tsmiRecallRAndB;
		private ToolStripMenuItem tsmiRecallHipHop;
		private ToolStripMenuItem tsmiRecallPop;
		private ToolStripMenuItem tsmiRecallDance;
		private ToolStripMenuItem tsmiRecallClassical;
		private ToolStripMenuItem tsmiRecallCustom1;
		private ToolStripMenuItem tsmiRecallCustom2;
		private ToolStripMenuItem tsmiRecallCustom3;
		private ToolStripMenuItem tsmiRecallCustom4;
		private ToolStripMenuItem tsmiRecallCustom5;
		private ToolStripMenuItem tsmiRecallCustom6;
		private ToolStripMenuItem tsmiRecallCustom7;
		private ToolStripMenuItem tsmiRecallCustom8;
		private ToolStripMenuItem tsmiRecallCustom9;
		private ToolStripMenuItem tsmiRecallCustom10;
		private gtButton btnRecallPresets;
		private gtButton btnEQImport;
		private gtButton btnEQExport;
		private gtButton btnEQSave;
		private ContextMenuStrip cmsSavePreset;
		private ToolStripMenuItem tsmiSaveCustom1;
		private ToolStripMenuItem tsmiSaveCustom2;
		private ToolStripMenuItem tsmiSaveCustom3;
		private ToolStripMenuItem tsmiSaveCustom4;
		private ToolStripMenuItem tsmiSaveCustom5;
		private ToolStripMenuItem tsmiSaveCustom6;
		private ToolStripMenuItem tsmiSaveCustom7;
		private ToolStripMenuItem tsmiSaveCustom8;
		private ToolStripMenuItem tsmiSaveCustom9;
		private ToolStripMenuItem tsmiSaveCustom10;
		private ToolStripMenuItem tsmiRecallOff;

		public FXControlPanel()
		{
			InitializeComponent();
			InitFont();

			// Must be read on the UI thread during construction, because CommEventHandler later
			// posts every bus event through this context.
			syncContext = SynchronizationContext.Current;
			InitControl( eqGroupPanel, null, null );
			eqResetAndByPassPanel.ResetEQ += ResetEQGroup;
			eqResetAndByPassPanel.EQPassChanged += SwitchEQByPass;
			
			//construct the presetNameMap
			presetNameMap[0] = localization[ "cylelinPresets.jazz" ];
			presetNameMap[1] = localization[ "cylelinPresets.rock" ];
			presetNameMap[2] = localization[ "cylelinPresets.RAndB" ];
			presetNameMap[3] = localization[ "cylelinPresets.Hiphop" ];
			presetNameMap[4] = localization[ "cylelinPresets.pop" ];
			presetNameMap[5] = localization[ "cylelinPresets.dance" ];
			presetNameMap[6] = localization[ "cylelinPresets.classical" ];
            presetNameMap[K19EQOffPresetStartIndex] = localization["cylelinPresets.off"];
			// Example: i = 0 gives index 7 named with the number 1, and i = 9 gives index 16 named
			// with 10. The user-facing numbering starts at 1 while the indices start at 7.
			for ( short i = 0 ; i < 10 ; i++ )
			{
				short presetIndex = (short)( i + CustomerPresetIndex );
				presetNameMap[presetIndex] = string.Format( localization[ "cylelinPresets.customX" ], i + 1 );
			}

			// Built after InitializeComponent because the menu item fields used as keys are null
			// before it runs, and a null key makes the dictionary initializer throw. The values 0
			// to 17 match every key of presetNameMap.
			recallPresetMap = new Dictionary<ToolStripMenuItem, short>()
			{
				{ tsmiRecallJazz, 0 },
				{ tsmiRecallRock, 1 },
				{ tsmiRecallRAndB, 2 },
				{ tsmiRecallHipHop, 3 },
				{ tsmiRecallPop, 4 },
				{ tsmiRecallDance, 5 },
				{ tsmiRecallClassical, 6 },
				{ tsmiRecallCustom1, 7 },
				{ tsmiRecallCustom2, 8 },
				{ tsmiRecallCustom3, 9 },
				{ tsmiRecallCustom4, 10 },
				{ tsmiRecallCustom5, 11 },
				{ tsmiRecallCustom6, 12 },
				{ tsmiRecallCustom7, 13 },
				{ tsmiRecallCustom8, 14 },
				{ tsmiRecallCustom9, 15 },
				{ tsmiRecallCustom10, 16 },
                { tsmiRecallOff, K19EQOffPresetStartIndex }
			};
			// Only the ten custom slots, 7 to 16, can be written. The built-in styles and "off"
			// appear only in the recall menu.
			savePresetMap = new Dictionary<ToolStripMenuItem, short>()
			{
				{ tsmiSaveCustom1, 7 },
				{ tsmiSaveCustom2, 8 },
				{ tsmiSaveCustom3, 9 },
				{ tsmiSaveCustom4, 10 },
				{ tsmiSaveCustom5, 11 },
				{ tsmiSaveCustom6, 12 },
				{ tsmiSaveCustom7, 13 },
				{ tsmiSaveCustom8, 14 },
				{ tsmiSaveCustom9, 15 },
				{ tsmiSaveCustom10, 16 },
			};
		}

		private void InitFont()
		{
		}
		
		/// <summary>
		/// Returns null until mController is set. Otherwise it resolves the system module on each
		/// access.
		/// </summary>
		private SystemModuleBase systemModule
		{
			get
			{
				if ( mController != null )
				{
					return mController.fxEffectorModel.system;
				}
				return null;
			}
		}

		/// <summary>
		/// Binds each sub-panel to its module after the base call. It passes the controller's
		/// threshold to the drcdre, compressor and limiter panels and seeds the bypass control from
		/// the EQ group. Bus registration comes last, once everything it updates is bound.
		/// </summary>
		public override void BindingController( MController mController_, EventBus eventBus_ )
		{
			base.BindingController( mController_, eventBus_ );

			eqModule = mController.fxEffectorModel.eqModule;
			extendedModule = mController.fxEffectorModel.extendedMoudle;

			BindingModule( eqModule, MEffectorFamily.FX );
			// The two helper delegates convert between the volume value and its displayed text.
			sliderVolume.Binding( extendedModule.volume, ParamGetLabelHelper.CyleLinGetVolumeLabel, ParamGetLabelHelper.CyleLinCalcThresholdIndexFromText );
			drcdrePanel.Binding( extendedModule.drcdre, mController.mEffectorThreshold );
			compressorPanel.Binding( extendedModule.compressor, mController.mEffectorThreshold );
			limiterPanel.Binding( extendedModule.limiter, mController.mEffectorThreshold );

			eqResetAndByPassPanel.Init( eqModule.eqGroup.isBypass, eqModule.themeColor );

			RegisterEventBus();
		}

		/// <summary>
		/// Requires BindingController to have run, since eqModule is read here. It refreshes the
		/// sub-panels from the model, then the recall button caption and the bypass state.
		/// </summary>
		public override void UpdateUIFromData()
		{
			base.UpdateUIFromData();

			sliderVolume.UpdateUIFromData();
			drcdrePanel.UpdateUIFromData();
			compressorPanel.UpdateUIFromData();
			limiterPanel.UpdateUIFromData();

			UpdateCurrEQSelectText();
			eqResetAndByPassPanel.isPass = eqModule.eqGroup.isBypass;
		}

		public override void UpdateDisplayLanguage()
		{
			lblVolume.Text = Config.GetInstance().localization[ "cylelin.volume" ];

			drcdrePanel.UpdateDisplayLanguage();
			compressorPanel.UpdateDisplayLanguage();
			limiterPanel.UpdateDisplayLanguage();
			eqGroupPanel.UpdateDisplayLanguage();
			eqResetAndByPassPanel.UpdateDisplayLanguage();

			// The names are rebuilt because the localized strings may have changed. The keys match
			// the constructor's, so existing entries are overwritten rather than added.
			presetNameMap[0] = localization[ "cylelinPresets.jazz" ];
			presetNameMap[1] = localization[ "cylelinPresets.rock" ];
			presetNameMap[2] = localization[ "cylelinPresets.RAndB" ];
			presetNameMap[3] = localization[ "cylelinPresets.Hiphop" ];
			presetNameMap[4] = localization[ "cylelinPresets.pop" ];
			presetNameMap[5] = localization[ "cylelinPresets.dance" ];
			presetNameMap[6] = localization[ "cylelinPresets.classical" ];
            presetNameMap[K19EQOffPresetStartIndex] = localization["cylelinPresets.off"];

			for ( short i = 0 ; i < 10 ; i++ )
			{
				short presetIndex = (short)( i + CustomerPresetIndex );
				presetNameMap[presetIndex] = string.Format( localization[ "cylelinPresets.customX" ], i + 1 );
			}
			// Refreshes the recall button caption right after the names change, so it shows the
			// new language.
			UpdateCurrEQSelectText();

			btnEQImport.Text = localization[ "cylelinEQImport" ];
			btnEQExport.Text = localization[ "cylelinEQExport" ];
			btnEQSave.Text = localization[ "cylelinEQSave" ];

			// Every mapped index, 0 to 17 here and 7 to 16 for saving, is present in
			// presetNameMap, so each menu item gets a localized caption.
			foreach ( var item in recallPresetMap.Keys )
			{
				short index = recallPresetMap[item];
				if ( presetNameMap.ContainsKey( index ) )
				{
					item.Text = presetNameMap[index];
				}
			}
			foreach ( var item in savePresetMap.Keys )
			{
				short index = savePresetMap[item];
				if ( presetNameMap.ContainsKey( index ) )
				{
					item.Text = presetNameMap[index];
				}
			}
			Invalidate();
		}
		
		/// <summary>
		/// Picks the recall button caption from the comm state. Disconnected shows the generic
		/// select label. Connected shows the name of the device's current call index if that index
		/// is known, and the generic label otherwise. Example: index 9 gives the third custom name,
		/// while 25 gives the generic label. Any other state leaves the caption as it is.
		/// </summary>
		private void UpdateCurrEQSelectText()
		{
			if ( mController.commState == CommState.Disconnected )
			{
				btnRecallPresets.Text = localization[ "cylelinEQSelect" ];

			}
			else if ( mController.commState == CommState.Connected )
			{
				if ( presetNameMap.ContainsKey( mController.fxEffectorModel.system.deviceModeCallIndex.v ) )
				{
					btnRecallPresets.Text = presetNameMap[mController.fxEffectorModel.system.deviceModeCallIndex.v];
				}
				else
				{
					btnRecallPresets.Text = localization["cylelinEQSelect"];
				}
			}
		}
		/// <summary>
		/// Only the compressor and limiter panels push their state back to the model here.
		/// </summary>
		public override void UpdateEffectorModel()
		{
			compressorPanel.UpdateEffectorModel();
			limiterPanel.UpdateEffectorModel();
		}
		
		#region 	ButtonClick Event Handler

		/// <summary>
		/// The two if chains are independent, but a sender equals at most one button, so each click
		/// runs one action.
		/// </summary>
		private void btn_Click( object sender, EventArgs e )
		{
			if ( sender.Equals( btnRecallPresets ) )
			{
				ShowRecallPresets();
			}
			else if ( sender.Equals( btnEQSave ) )
			{
				ShowSavePresets();
			}

			if ( sender.Equals( btnEQExport ) )
			{
				SaveDataToLocalFile();
			}
			else if ( sender.Equals( btnEQImport ) )
			{
				LoadDataFromLocalFile();
			}
		}
		
		private void ShowRecallPresets()
		{
			// Opens the menu directly below the button, aligned with its left edge.
			cmsRecallPreset.Show( btnRecallPresets, new Point( 0, btnRecallPresets.Height ) );
		}

		private void ShowSavePresets()
		{
			cmsSavePreset.Show( btnEQSave, new Point( 0, btnEQSave.Height ) );
		}
		
		#endregion
		
		#region 	EventBus RegisterHandler
		/// <summary>
		/// Does nothing if the controller has no event bus. RemoveEventBus detaches the same
		/// handler.
		/// </summary>
		private void RegisterEventBus()
		{
			if ( mController.controllerEvent != null )
			{
				mController.controllerEvent.RegisterHandler( CommStateChanged );
			}
		}

		private void RemoveEventBus()
		{
			if ( mController.controllerEvent != null )
			{
				mController.controllerEvent.RemoveHandler( CommStateChanged );
			}
		}

		private void CommStateChanged( object sender, EventBusArgs e )
		{
			CommEventHandler( e );
		}
		#endregion 	EventBus RegisterHandler
		
		#region 	React To EventBus Event
		private void CommEventHandler( EventBusArgs e )
		{
			// Post queues ProcessCommEvent asynchronously on the captured context, so the control
			// updates run there rather than on the thread that raised the event.
			syncContext.Post( ProcessCommEvent, e );
		}

		private void ProcessCommEvent( object state )
		{
			EventBusArgs e = state as EventBusArgs;
			if ( e.type == EventType.CommStateChanged )
			{
				// Both preset buttons are disabled only while the state is Connecting.
				btnRecallPresets.Enabled = mController.commState != CommState.Connecting;
				btnEQSave.Enabled = mController.commState != CommState.Connecting;
				if ( mController.commState == CommState.Disconnected )
				{
					CommIdleHandler();
				}
				else if ( mController.commState == CommState.Connected )
				{
					// Sets the generic caption first. UpdateCurrEQSelectText then replaces it with
					// the current preset's name when the index is known.
					btnRecallPresets.Text = localization[ "cylelinEQSelect" ];
				}
				UpdateCurrEQSelectText();
				
			}
			else if ( e.type == EventType.StartSaveMode )
			{
				StartSaveModeHandler();
			}
			else if ( e.type == EventType.SaveModeCompleted )
			{
				SaveModeCompleteHandler();
			}
		}
		
		/// <summary>
		/// Blocks recall and save while a save is in progress, until SaveModeCompleted re-enables
		/// them.
		/// </summary>
		private void StartSaveModeHandler()
		{
			btnRecallPresets.Enabled = false;
			btnEQSave.Enabled = false;
		}
		
		private void SaveModeCompleteHandler()
		{
			CommIdleHandler();
			if ( mController.commState == CommState.Connected )
			{
				// Records the slot just saved as the call index's initV, then refreshes the
				// caption.
				mController.fxEffectorModel.system.deviceModeCallIndex.initV = mController.fxEffectorModel.system.deviceModeSaveIndex.v;
				UpdateCurrEQSelectText();
			}
		}

		private void CommIdleHandler()
		{
			btnEQSave.Enabled = true;
			btnRecallPresets.Enabled = true;
		}
		#endregion 	React To EventBus Event
		
		#region 	EQ Group ContextMenus
		/// <summary>
		/// Copies the clicked button's ForeColor to the panel. The cast throws InvalidCastException
		/// for any sender that is not a ToolStripButton.
		/// </summary>
		private void colorButtonsClick( object sender, EventArgs e )
		{
			ToolStripButton btn = (ToolStripButton)sender;
			ForeColor = btn.ForeColor;
		}
		#endregion 	EQ Group ContextMenus

		#region 	EQ Group Preset Operation

		/// <summary>
		/// Serializes the current effector model to the chosen XML file. Cancelling does nothing,
		/// and a failure shows the exception message. RestoreDirectory restores the working
		/// directory after the dialog closes.
		/// </summary>
		private void SaveDataToLocalFile()
		{
			SaveFileDialog sfd = new SaveFileDialog();
			sfd.InitialDirectory = mController.userPresetDataManagement.presetDataFileDir;
			sfd.Filter = "CyleLin DSP preset files(*.xml)|*.xml";
			sfd.RestoreDirectory = true;

			if ( sfd.ShowDialog() == DialogResult.OK )
			{
				try
				{
					mController.SeralizeCurrEffectorModelToFile( sfd.FileName );
				}
				catch ( Exception e )
				{
					gtMessageBox.ShowMessage( FindForm(),
					                          string.Format(
					                        	localization[ "panelSystem.dataBackupMgt.failedToSaveFile" ],
					                        	e.Message ),
					                          "Cylelin DSP",
					                          MessageBoxButtons.OK,
					                          MessageBoxIcon.Asterisk );
				}
			}
		}
		
		private void LoadDataFromLocalFile()
		{
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.InitialDirectory = mController.userPresetDataManagement.presetDataFileDir;
			ofd.Filter = "CyleLin DSP preset files(*.xml)|*.xml";
			ofd.RestoreDirectory = true;
			// Starts as the current model. InitTempModel is called on it before deserialization,
			// and the variable is then replaced by the model that the serializer returns.
			EffectorModelBase tempEffectorModel = mController.currEffector.effectorModel;
			if ( ofd.ShowDialog() == DialogResult.OK )
			{
				string dataName = string.Empty;
				try
				{
					// A file that no longer exists makes the method return without any message.
					if ( !File.Exists( ofd.FileName ) )
						return ;
					dataName = Path.GetFileNameWithoutExtension( ofd.FileName ).Trim();
					tempEffectorModel.InitTempModel();
					tempEffectorModel = mController.mEffectorSeralizer.DeseralizeToCurrEffectorFromFile( ofd.FileName, false );
				}
				catch ( Exception exp )
				{
					gtMessageBox.ShowMessage( FindForm(),
					                          string.Format( localization[ "panelSystem.dataBackupMgt.failedToLoadDataAndFileDataError" ], exp.Message ),
					                          "Cylelin DSP",
					                          MessageBoxButtons.OK,
					                          MessageBoxIcon.Asterisk );
					// Returns after an error, so nothing is uploaded or copied and the current
					// model is untouched.
					return;
				}
				if ( mController.isConnected )
				{
					if ( DialogResult.OK == ( gtMessageBox.ShowMessage( FindForm(),
					                                                    string.Format( string.Format( localization[ "panelSystem.dataBackupMgt.askForLoadAndOverwriteData" ], dataName ) ),
					                                                    "GARDENIA",
					                                                    MessageBoxButtons.OKCancel,
					                                                    MessageBoxIcon.Exclamation ) ) )
					{
						LogHelper.WriteDebug( "Fire Update Data Event()..." );
						// The loaded model goes to bus subscribers for upload. The local model is
						// not changed here.
						_eventBus.NotifyObeserver( new UploadDataToDeviceArgs( tempEffectorModel ) );
					}
				}
				else
				{
					if ( DialogResult.OK == ( gtMessageBox.ShowMessage( FindForm(),
					                                                    string.Format( localization[ "panelSystem.dataBackupMgt.askForContinueLoadingData" ], dataName ),
					                                                    "GARDENIA",
					                                                    MessageBoxButtons.OKCancel,
					                                                    MessageBoxIcon.Exclamation ) ) )
					{
						// While offline, the loaded values are copied into the current model. The
						// frequency response and EQ graphic are then rebuilt, and the UI is told
						// to refresh from the data.
						mController.currEffector.effectorModel.CopyFrom( tempEffectorModel, false );
						mController.currEffector.effectorModel.InitFreqRespAndEQGraphic();
						_eventBus.NotifyObeserver( new UpdateUIFromDataArgs() );
					}
				}
			}
		}
		private void cmbDeviceMode_SelectedIndexChanged( object sender, EventArgs e )
		{

		}

		/// <summary>
		/// Ignores senders that are not menu items or not in recallPresetMap. It requires a
		/// connection and otherwise publishes a CallDeviceModeArgs request.
		/// </summary>
		private void tsmiRecall_Click( object sender, EventArgs e )
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			if ( tsmi == null )
				return ;

			if ( recallPresetMap.ContainsKey( tsmi ) )
			{

				if ( !mController.isConnected )
				{
					gtMessageBox.ShowMessage( FindForm(), 
					                          localization[ "cylelinNoDeviceFound" ], 
					                          "Cylelin DSP",
					                          MessageBoxButtons.OK,
					                          MessageBoxIcon.Asterisk );
					return;
				}
				// Example: Custom3 sends index 9, and Off sends 17.
				_eventBus.NotifyObeserver( new CallDeviceModeArgs( recallPresetMap[tsmi] ) );
			}
		}
		/// <summary>
		/// Ignores unmapped senders and requires a connection. The save is requested directly from
		/// the system module rather than through the bus.
		/// </summary>
		private void tsmiSave_Click( object sender, EventArgs e )
		{
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			if ( tsmi == null )
				return ;

			if ( savePresetMap.ContainsKey( tsmi ) )
			{
				if ( !mController.isConnected )
				{
					gtMessageBox.ShowMessage( FindForm(),
					                          localization[ "cylelinNoDeviceFound" ],
					                          "Cylelin DSP",
					                          MessageBoxButtons.OK,
					                          MessageBoxIcon.Asterisk );
					return;
				}
				// Example: Custom10 saves to slot 16 with an empty name.
				systemModule.SaveDeviceMode( savePresetMap[tsmi], string.Empty );
			}
		}
		#endregion	EQ Group Preset Operation

		protected override void Dispose( bool disposing )
		{
			// Only when called from Dispose() is the container released, which disposes the two
			// context menus.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FXControlPanel));
			this.compressorPanel = new GARDENIA.UI.FX.FXCompressorPanel();
			this.eqResetAndByPassPanel = new GARDENIA.UI.EQResetAndByPassPanel();
			this.eqGroupPanel = new GARDENIA.UI.EQGroupPanel();
			this.limiterPanel = new GARDENIA.UI.FX.FXLimiterPanel();
			this.drcdrePanel = new GARDENIA.UI.FX.FXDRCDREPanel();
			this.sliderVolume = new GARDENIA.UI.HSliderParam();
			this.lblVolume = new GARDENIA.UI.gtLabel();
			this.cmsRecallPreset = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiRecallJazz = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallRock = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallRAndB = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallHipHop = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallPop = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallDance = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallClassical = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom3 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom4 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom5 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom6 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom7 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom8 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom9 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRecallCustom10 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRecallOff = new System.Windows.Forms.ToolStripMenuItem();
			this.btnRecallPresets = new GARDENIA.UI.gtButton();
			this.btnEQImport = new GARDENIA.UI.gtButton();
			this.btnEQExport = new GARDENIA.UI.gtButton();
			this.btnEQSave = new GARDENIA.UI.gtButton();
			this.cmsSavePreset = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiSaveCustom1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom2 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom3 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom4 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom5 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom6 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom7 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom8 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom9 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSaveCustom10 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsRecallPreset.SuspendLayout();
			this.cmsSavePreset.SuspendLayout();
			this.SuspendLayout();
			// 
			// compressorPanel
			// 
			this.compressorPanel.BackColor = System.Drawing.Color.Transparent;
			this.compressorPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.compressorPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.compressorPanel.ForeColor = System.Drawing.Color.LightGray;
			this.compressorPanel.Location = new System.Drawing.Point(2, 144);
			this.compressorPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.compressorPanel.Name = "compressorPanel";
			this.compressorPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.compressorPanel.Radius = 18;
			this.compressorPanel.RectColor = System.Drawing.Color.Gray;
			this.compressorPanel.Size = new System.Drawing.Size(388, 108);
			this.compressorPanel.sliderback = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
			this.compressorPanel.SliderParamWidth = 233;
			this.compressorPanel.sliderWidth = 157;
			this.compressorPanel.TabIndex = 26;
			this.compressorPanel.ThumbEndX = 140;
			this.compressorPanel.title = null;
			this.compressorPanel.titleHeight = 20;
			// 
			// eqResetAndByPassPanel
			// 
			this.eqResetAndByPassPanel.BackColor = System.Drawing.Color.Transparent;
			this.eqResetAndByPassPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.eqResetAndByPassPanel.isPass = false;
			this.eqResetAndByPassPanel.Location = new System.Drawing.Point(896, 308);
			this.eqResetAndByPassPanel.Name = "eqResetAndByPassPanel";
			this.eqResetAndByPassPanel.Size = new System.Drawing.Size(168, 33);
			this.eqResetAndByPassPanel.TabIndex = 23;
			// 
			// eqGroupPanel
			// 
			this.eqGroupPanel.BackColor = System.Drawing.Color.Transparent;
			this.eqGroupPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.eqGroupPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.eqGroupPanel.Location = new System.Drawing.Point(396, 38);
			this.eqGroupPanel.Name = "eqGroupPanel";
			this.eqGroupPanel.Size = new System.Drawing.Size(878, 264);
			this.eqGroupPanel.TabIndex = 1;
			// 
			// limiterPanel
			// 
			this.limiterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.limiterPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.limiterPanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.limiterPanel.ForeColor = System.Drawing.Color.LightGray;
			this.limiterPanel.Location = new System.Drawing.Point(2, 258);
			this.limiterPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.limiterPanel.Name = "limiterPanel";
			this.limiterPanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.limiterPanel.Radius = 18;
			this.limiterPanel.RectColor = System.Drawing.Color.Gray;
			this.limiterPanel.Size = new System.Drawing.Size(388, 83);
			this.limiterPanel.sliderback = ((System.Drawing.Image)(resources.GetObject("limiterPanel.sliderback")));
			this.limiterPanel.SliderParamWidth = 233;
			this.limiterPanel.sliderWidth = 157;
			this.limiterPanel.TabIndex = 27;
			this.limiterPanel.ThumbEndX = 140;
			this.limiterPanel.title = null;
			this.limiterPanel.titleHeight = 20;
			// 
			// drcdrePanel
			// 
			this.drcdrePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.drcdrePanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(32)))), ((int)(((byte)(32)))));
			this.drcdrePanel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.drcdrePanel.ForeColor = System.Drawing.Color.LightGray;
			this.drcdrePanel.Location = new System.Drawing.Point(2, 6);
			this.drcdrePanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.drcdrePanel.Name = "drcdrePanel";
			this.drcdrePanel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
			this.drcdrePanel.Radius = 18;
			this.drcdrePanel.RectColor = System.Drawing.Color.Gray;
			this.drcdrePanel.Size = new System.Drawing.Size(388, 132);
			this.drcdrePanel.sliderback = ((System.Drawing.Image)(resources.GetObject("drcdrePanel.sliderback")));
			this.drcdrePanel.SliderParamWidth = 233;
			this.drcdrePanel.sliderWidth = 157;
			this.drcdrePanel.TabIndex = 28;
			this.drcdrePanel.ThumbEndX = 140;
			this.drcdrePanel.title = null;
			this.drcdrePanel.titleHeight = 20;
			// 
			// sliderVolume
			// 
			this.sliderVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.sliderVolume.BackColor = System.Drawing.Color.Transparent;
			this.sliderVolume.backgroundDisabled = null;
			this.sliderVolume.backgroundNormal = global::GARDENIA.Properties.Resources.cylelin_extended_slider_back;
			this.sliderVolume.backLeftTop = new System.Drawing.Point(0, 6);
			this.sliderVolume.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.sliderVolume.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.sliderVolume.Location = new System.Drawing.Point(462, 9);
			this.sliderVolume.Margin = new System.Windows.Forms.Padding(0);
			this.sliderVolume.Name = "sliderVolume";
			this.sliderVolume.Size = new System.Drawing.Size(233, 23);
			this.sliderVolume.SliderWidth = 157;
			this.sliderVolume.TabIndex = 30;
			this.sliderVolume.thumbCenterY = 11;
			this.sliderVolume.ThumbEndX = 140;
			this.sliderVolume.upperLimit = 100;
			this.sliderVolume.value = 0;
			this.sliderVolume.Visible = false;
			// 
			// lblVolume
			// 
			this.lblVolume.alignment = GARDENIA.UI.gtLabel.AlignMent.Right;
			this.lblVolume.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblVolume.BackColor = System.Drawing.Color.Transparent;
			this.lblVolume.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lblVolume.Location = new System.Drawing.Point(394, 9);
			this.lblVolume.Name = "lblVolume";
			this.lblVolume.Size = new System.Drawing.Size(64, 23);
			this.lblVolume.TabIndex = 29;
			this.lblVolume.Text = "音量";
			this.lblVolume.Visible = false;
			// 
			// cmsRecallPreset
			// 
            this.cmsRecallPreset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRecallJazz,
            this.tsmiRecallRock,
            this.tsmiRecallRAndB,
            this.tsmiRecallHipHop,
            this.tsmiRecallPop,
            this.tsmiRecallDance,
            this.tsmiRecallClassical,
            this.tsmiRecallCustom1,
            this.tsmiRecallCustom2,
            this.tsmiRecallCustom3,
            this.tsmiRecallCustom4,
            this.tsmiRecallCustom5,
            this.tsmiRecallCustom6,
            this.tsmiRecallCustom7,
            this.tsmiRecallCustom8,
            this.tsmiRecallCustom9,
            this.tsmiRecallCustom10,
            this.tsmiRecallOff});
			this.cmsRecallPreset.Name = "contextMenuStrip1";
            this.cmsRecallPreset.Size = new System.Drawing.Size(135, 400);
			// 
			// tsmiRecallJazz
			// 
			this.tsmiRecallJazz.Name = "tsmiRecallJazz";
			this.tsmiRecallJazz.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallJazz.Text = "Jazz";
			this.tsmiRecallJazz.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallRock
			// 
			this.tsmiRecallRock.Name = "tsmiRecallRock";
			this.tsmiRecallRock.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallRock.Text = "Rock";
			this.tsmiRecallRock.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallRAndB
			// 
			this.tsmiRecallRAndB.Name = "tsmiRecallRAndB";
			this.tsmiRecallRAndB.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallRAndB.Text = "R&&B";
			this.tsmiRecallRAndB.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallHipHop
			// 
			this.tsmiRecallHipHop.Name = "tsmiRecallHipHop";
			this.tsmiRecallHipHop.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallHipHop.Text = "Hip-Hop";
			this.tsmiRecallHipHop.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallPop
			// 
			this.tsmiRecallPop.Name = "tsmiRecallPop";
			this.tsmiRecallPop.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallPop.Text = "Pop";
			this.tsmiRecallPop.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallDance
			// 
			this.tsmiRecallDance.Name = "tsmiRecallDance";
			this.tsmiRecallDance.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallDance.Text = "Dance";
			this.tsmiRecallDance.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallClassical
			// 
			this.tsmiRecallClassical.Name = "tsmiRecallClassical";
			this.tsmiRecallClassical.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallClassical.Text = "Classical";
			this.tsmiRecallClassical.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom1
			// 
			this.tsmiRecallCustom1.Name = "tsmiRecallCustom1";
			this.tsmiRecallCustom1.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom1.Text = "Custom1";
			this.tsmiRecallCustom1.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom2
			// 
			this.tsmiRecallCustom2.Name = "tsmiRecallCustom2";
			this.tsmiRecallCustom2.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom2.Text = "Custom2";
			this.tsmiRecallCustom2.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom3
			// 
			this.tsmiRecallCustom3.Name = "tsmiRecallCustom3";
			this.tsmiRecallCustom3.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom3.Text = "Custom3";
			this.tsmiRecallCustom3.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom4
			// 
			this.tsmiRecallCustom4.Name = "tsmiRecallCustom4";
			this.tsmiRecallCustom4.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom4.Text = "Custom4";
			this.tsmiRecallCustom4.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom5
			// 
			this.tsmiRecallCustom5.Name = "tsmiRecallCustom5";
			this.tsmiRecallCustom5.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom5.Text = "Custom5";
			this.tsmiRecallCustom5.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom6
			// 
			this.tsmiRecallCustom6.Name = "tsmiRecallCustom6";
			this.tsmiRecallCustom6.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom6.Text = "Custom6";
			this.tsmiRecallCustom6.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom7
			// 
			this.tsmiRecallCustom7.Name = "tsmiRecallCustom7";
			this.tsmiRecallCustom7.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom7.Text = "Custom7";
			this.tsmiRecallCustom7.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom8
			// 
			this.tsmiRecallCustom8.Name = "tsmiRecallCustom8";
			this.tsmiRecallCustom8.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom8.Text = "Custom8";
			this.tsmiRecallCustom8.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom9
			// 
			this.tsmiRecallCustom9.Name = "tsmiRecallCustom9";
			this.tsmiRecallCustom9.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom9.Text = "Custom9";
			this.tsmiRecallCustom9.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// tsmiRecallCustom10
			// 
			this.tsmiRecallCustom10.Name = "tsmiRecallCustom10";
			this.tsmiRecallCustom10.Size = new System.Drawing.Size(134, 22);
			this.tsmiRecallCustom10.Text = "Custom10";
			this.tsmiRecallCustom10.Click += new System.EventHandler(this.tsmiRecall_Click);
            // 
            // tsmiRecallOff
            // 
            this.tsmiRecallOff.Name = "tsmiRecallOff";
            this.tsmiRecallOff.Size = new System.Drawing.Size(134, 22);
            this.tsmiRecallOff.Text = "Off";
            this.tsmiRecallOff.Click += new System.EventHandler(this.tsmiRecall_Click);
			// 
			// btnRecallPresets
			// 
			this.btnRecallPresets.BackColor = System.Drawing.Color.Transparent;
			this.btnRecallPresets.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
			this.btnRecallPresets.backHover = global::GARDENIA.Properties.Resources.btn_hover;
			this.btnRecallPresets.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
			this.btnRecallPresets.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
			this.btnRecallPresets.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnRecallPresets.ForeColor = System.Drawing.Color.LightGray;
			this.btnRecallPresets.isStretch = true;
			this.btnRecallPresets.Location = new System.Drawing.Point(396, 308);
			this.btnRecallPresets.Margin = new System.Windows.Forms.Padding(0);
			this.btnRecallPresets.Name = "btnRecallPresets";
			this.btnRecallPresets.Size = new System.Drawing.Size(106, 30);
			this.btnRecallPresets.TabIndex = 39;
			this.btnRecallPresets.Text = "EQ Select";
			this.btnRecallPresets.userGDIPaint = true;
			this.btnRecallPresets.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnEQImport
			// 
			this.btnEQImport.BackColor = System.Drawing.Color.Transparent;
			this.btnEQImport.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
			this.btnEQImport.backHover = global::GARDENIA.Properties.Resources.btn_hover;
			this.btnEQImport.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
			this.btnEQImport.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
			this.btnEQImport.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnEQImport.ForeColor = System.Drawing.Color.LightGray;
			this.btnEQImport.isStretch = true;
			this.btnEQImport.Location = new System.Drawing.Point(518, 308);
			this.btnEQImport.Margin = new System.Windows.Forms.Padding(0);
			this.btnEQImport.Name = "btnEQImport";
			this.btnEQImport.Size = new System.Drawing.Size(106, 30);
			this.btnEQImport.TabIndex = 40;
			this.btnEQImport.Text = "EQ Import";
			this.btnEQImport.userGDIPaint = true;
			this.btnEQImport.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnEQExport
			// 
			this.btnEQExport.BackColor = System.Drawing.Color.Transparent;
			this.btnEQExport.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
			this.btnEQExport.backHover = global::GARDENIA.Properties.Resources.btn_hover;
			this.btnEQExport.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
			this.btnEQExport.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
			this.btnEQExport.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnEQExport.ForeColor = System.Drawing.Color.LightGray;
			this.btnEQExport.isStretch = true;
			this.btnEQExport.Location = new System.Drawing.Point(640, 308);
			this.btnEQExport.Margin = new System.Windows.Forms.Padding(0);
			this.btnEQExport.Name = "btnEQExport";
			this.btnEQExport.Size = new System.Drawing.Size(106, 30);
			this.btnEQExport.TabIndex = 41;
			this.btnEQExport.Text = "EQ Export";
			this.btnEQExport.userGDIPaint = true;
			this.btnEQExport.Click += new System.EventHandler(this.btn_Click);
			// 
			// btnEQSave
			// 
			this.btnEQSave.BackColor = System.Drawing.Color.Transparent;
			this.btnEQSave.backDisabled = global::GARDENIA.Properties.Resources.btn_disabled;
			this.btnEQSave.backHover = global::GARDENIA.Properties.Resources.btn_hover;
			this.btnEQSave.backNormal = global::GARDENIA.Properties.Resources.btn_normal;
			this.btnEQSave.backPressed = global::GARDENIA.Properties.Resources.btn_pressed;
			this.btnEQSave.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.btnEQSave.ForeColor = System.Drawing.Color.LightGray;
			this.btnEQSave.isStretch = true;
			this.btnEQSave.Location = new System.Drawing.Point(758, 308);
			this.btnEQSave.Margin = new System.Windows.Forms.Padding(0);
			this.btnEQSave.Name = "btnEQSave";
			this.btnEQSave.Size = new System.Drawing.Size(106, 30);
			this.btnEQSave.TabIndex = 42;
			this.btnEQSave.Text = "EQ Save";
			this.btnEQSave.userGDIPaint = true;
			this.btnEQSave.Click += new System.EventHandler(this.btn_Click);
			// 
			// cmsSavePreset
			// 
            this.cmsSavePreset.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSaveCustom1,
            this.tsmiSaveCustom2,
            this.tsmiSaveCustom3,
            this.tsmiSaveCustom4,
            this.tsmiSaveCustom5,
            this.tsmiSaveCustom6,
            this.tsmiSaveCustom7,
            this.tsmiSaveCustom8,
            this.tsmiSaveCustom9,
            this.tsmiSaveCustom10});
			this.cmsSavePreset.Name = "contextMenuStrip1";
            this.cmsSavePreset.Size = new System.Drawing.Size(135, 224);
			// 
			// tsmiSaveCustom1
			// 
			this.tsmiSaveCustom1.Name = "tsmiSaveCustom1";
			this.tsmiSaveCustom1.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom1.Text = "Custom1";
			this.tsmiSaveCustom1.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom2
			// 
			this.tsmiSaveCustom2.Name = "tsmiSaveCustom2";
			this.tsmiSaveCustom2.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom2.Text = "Custom2";
			this.tsmiSaveCustom2.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom3
			// 
			this.tsmiSaveCustom3.Name = "tsmiSaveCustom3";
			this.tsmiSaveCustom3.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom3.Text = "Custom3";
			this.tsmiSaveCustom3.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom4
			// 
			this.tsmiSaveCustom4.Name = "tsmiSaveCustom4";
			this.tsmiSaveCustom4.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom4.Text = "Custom4";
			this.tsmiSaveCustom4.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom5
			// 
			this.tsmiSaveCustom5.Name = "tsmiSaveCustom5";
			this.tsmiSaveCustom5.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom5.Text = "Custom5";
			this.tsmiSaveCustom5.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom6
			// 
			this.tsmiSaveCustom6.Name = "tsmiSaveCustom6";
			this.tsmiSaveCustom6.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom6.Text = "Custom6";
			this.tsmiSaveCustom6.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom7
			// 
			this.tsmiSaveCustom7.Name = "tsmiSaveCustom7";
			this.tsmiSaveCustom7.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom7.Text = "Custom7";
			this.tsmiSaveCustom7.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom8
			// 
			this.tsmiSaveCustom8.Name = "tsmiSaveCustom8";
			this.tsmiSaveCustom8.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom8.Text = "Custom8";
			this.tsmiSaveCustom8.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom9
			// 
			this.tsmiSaveCustom9.Name = "tsmiSaveCustom9";
			this.tsmiSaveCustom9.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom9.Text = "Custom9";
			this.tsmiSaveCustom9.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// tsmiSaveCustom10
			// 
			this.tsmiSaveCustom10.Name = "tsmiSaveCustom10";
			this.tsmiSaveCustom10.Size = new System.Drawing.Size(134, 22);
			this.tsmiSaveCustom10.Text = "Custom10";
			this.tsmiSaveCustom10.Click += new System.EventHandler(this.tsmiSave_Click);
			// 
			// FXControlPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnEQSave);
			this.Controls.Add(this.btnEQExport);
			this.Controls.Add(this.btnEQImport);
			this.Controls.Add(this.btnRecallPresets);
			this.Controls.Add(this.sliderVolume);
			this.Controls.Add(this.lblVolume);
			this.Controls.Add(this.drcdrePanel);
			this.Controls.Add(this.limiterPanel);
			this.Controls.Add(this.compressorPanel);
			this.Controls.Add(this.eqResetAndByPassPanel);
			this.Controls.Add(this.eqGroupPanel);
			this.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.Name = "FXControlPanel";
			this.Size = new System.Drawing.Size(1276, 348);
			this.cmsRecallPreset.ResumeLayout(false);
			this.cmsSavePreset.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

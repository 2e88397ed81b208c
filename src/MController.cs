/*
 * Connects the app's UI to effector devices. It keeps one shared device-model object and builds,
 * on demand, a model and comm-service pair for each effector family, caching them in mEffectorMap
 * and registering the active family's comm service with a single MCommService. UI requests go
 * through the Async* methods, which send them to the remote peer when local remote-control mode is
 * on and to the local comm service otherwise. Results come back as events: CommEventHandler and
 * RCLocalEventEventHandler apply completions to the cached models and pass the rest to
 * controllerEvent. Connecting runs in two stages: LoadEffectorModelCompleted records the reported
 * model as "next", and LoadDataCompleted then commits it as "current". When remote mode is on,
 * RCRemoteEventEventHandler turns requests arriving from another computer into local comm-service
 * calls.
 */
namespace GARDENIA
{
    using System;
    using System.Collections.Generic;

    using GARDENIA.Core;
    using GARDENIA.Core.DSP;
    using GARDENIA.Common;
    using GARDENIA.Misc;
    using GARDENIA.Tools;
    using GARDENIA.Comm;
    using GARDENIA.Effectors;
    using GARDENIA.Effectors.FX;
    using GARDENIA.Comm.FXComm;
    using GARDENIA.Effectors.KX;
    using GARDENIA.Comm.KXComm;
    using GARDENIA.Effectors.VX;
    using GARDENIA.Comm.VXComm;
    using GARDENIA.Effectors.MX;
    using GARDENIA.Comm.MXComm;
    using GARDENIA.RemoteControl;

    /// <summary>
    /// Sits between the UI, the device link and remote control; UI code reads its state and listens
    /// on controllerEvent, rcLocalEvent and rcEvent.
    /// </summary>
    public class MController
    {
        /// <summary>
        /// Shared localization table from the Config singleton; LoadDataCompletedHandler uses it
        /// for the progress text shown while the UI is rebuilt after a family change.
        /// </summary>
        protected static Localization localization = Config.GetInstance().localization;

        public readonly CustomModeDataFileManager customModeDataFileManager;
        /// <summary>
        /// Created once in the constructor and handed to the serializer, threshold, preset managers
        /// and every family model, so all of them share the same currModel and nextModel values.
        /// </summary>
        public readonly BelreLioEffectorModel mEffectorModel;
        public readonly MEffectorSeralizer mEffectorSeralizer;
        public readonly MPresetDataManager mPresetDataManager;
        public readonly MEffectorThreshold mEffectorThreshold;
        public readonly UserPresetDataManagement userPresetDataManagement;

        /// <summary>
        /// The one comm service; each family's own comm service is registered into it, and it posts
        /// its results on commEvent.
        /// </summary>
        private readonly MCommService commSvc;
        public readonly RCClientEngine rcClientEngine;

        /// <summary>
        /// Passed through to the family DataStorage.SaveToFile calls in
        /// SeralizeCurrEffectorModelToFile.
        /// </summary>
        public bool isSuperUserMode = false;
        /// <summary>
        /// Filled lazily, one entry per family. Nothing in this class removes an entry, so
        /// switching back to a family reuses its earlier model and the data that model holds.
        /// </summary>
        public Dictionary<MEffectorFamily, MEffector> mEffectorMap = new Dictionary<MEffectorFamily,MEffector>();   // key: effector family
        /// <summary>
        /// Backing flag for isConnected; UpdateCommStatus sets it, and RCLocalEventEventHandler
        /// clears it on a remote-control disconnect.
        /// </summary>
        public bool _isConnected = false;
        private CommState _commState;

        private MEffectorFamily _currEffectorFamily;

        /// <summary>
        /// True only while the last applied comm state was Connected.
        /// </summary>
        public bool isConnected
        {
            get { return _isConnected; }
            private set { _isConnected = value; }
        }

        /// <summary>
        /// The setter raises CommStateChanged on controllerEvent only when the value actually
        /// changes, so a repeated identical state reaches the UI once.
        /// </summary>
        public CommState commState
        {
            get { return _commState; }
            private set
            {
                if (_commState != value)
                {
                    _commState = value;
                    controllerEvent.NotifyObeserver(new CommStateChangedArgs(_commState));
                }
            }
        }

        /// <summary>
        /// Delegates straight to the comm service; the controller adds nothing to it.
        /// </summary>
        public string connectionInfo { get { return commSvc.connectionInfo; } }

        /// <summary>
        /// Every assignment reconfigures DSPHelper, even when the family is unchanged; assigning
        /// MX, for example, selects 48K and the Classical EQ mode.
        /// </summary>
        public MEffectorFamily currEffectorFamily
        {
            get { return _currEffectorFamily; }
            private set
            {
                _currEffectorFamily = value;
                DSPHelper.SwitchSampleRate(GetEffectorFamilySampleRate(_currEffectorFamily));
                DSPHelper.SwitchEQMode(GetEffectorFamilyEQMode(_currEffectorFamily));
            }
        }

        /// <summary>
        /// Family reported by the device but not yet committed; it differs from currEffectorFamily
        /// between LoadEffectorModelCompleted and LoadDataCompleted, or after SwitchCurrDeviceModel
        /// before the two are aligned.
        /// </summary>
        private MEffectorFamily nextEffectorFamily { get; set; }

        /// <summary>
        /// Never returns null for a known family: a missing entry is created on first read, but its
        /// comm service is not registered here.
        /// </summary>
        public MEffector currEffector
        {
            get
            {
                if (mEffectorMap.ContainsKey(currEffectorFamily)) 
                    return mEffectorMap[currEffectorFamily];

                mEffectorMap[currEffectorFamily] = CreateMEffector(currEffectorFamily);
                return mEffectorMap[currEffectorFamily];
            }
        }

        public EffectorModelBase currEffectorModel { get { return currEffector.effectorModel; } }

        /// <summary>
        /// Each of these four getters casts to the concrete family type and returns null until that
        /// family's entry has been created.
        /// </summary>
        public FXEffectorModel fxEffectorModel
        {
            get { return mEffectorMap.ContainsKey(MEffectorFamily.FX) ? 
                (FXEffectorModel)(mEffectorMap[MEffectorFamily.FX].effectorModel) : 
                null;
            }
        }

        public KXEffectorModel kxEffectorModel
        {
            get { return mEffectorMap.ContainsKey(MEffectorFamily.KX) ?
                (KXEffectorModel)(mEffectorMap[MEffectorFamily.KX].effectorModel) :
                null;
            }
        }

        public VXEffectorModel vxEffectorModel
        {
            get { return mEffectorMap.ContainsKey(MEffectorFamily.VX) ? 
                (VXEffectorModel)(mEffectorMap[MEffectorFamily.VX].effectorModel) : 
                null; 
            }
        }

        public MXEffectorModel mxEffectorModel
        {
            get { return mEffectorMap.ContainsKey(MEffectorFamily.MX) ? 
                (MXEffectorModel)(mEffectorMap[MEffectorFamily.MX].effectorModel) : 
                null; 
            }
        }

        /// <summary>
        /// commEvent carries comm-service results and effector changes reposted by
        /// EffectorEventHandler; only CommEventHandler is attached to it here.
        /// </summary>
        readonly EventBus commEvent = new EventBus();
        /// <summary>
        /// Every family model is built with this bus and reports its changes on it.
        /// </summary>
        readonly EventBus effectorEvent = new EventBus();
        /// <summary>
        /// Outward bus for the UI; it receives comm-state changes and every comm event the handlers
        /// do not consume.
        /// </summary>
        public readonly EventBus controllerEvent = new EventBus();
        /// <summary>
        /// rcLocalEvent and rcRemoteEvent are handed to RCClientEngine for the local-client and
        /// remote-server roles; rcEvent reports that a local client has no remote link yet.
        /// </summary>
        public readonly EventBus rcLocalEvent = new EventBus();
        readonly EventBus rcRemoteEvent = new EventBus();
        public readonly EventBus rcEvent = new EventBus();

        /// <summary>
        /// Only the KX family offers a firmware-version read; this is decided by the committed
        /// family, not by nextEffectorFamily.
        /// </summary>
        public bool isSupportLoadDeviceFirmwareVersion
        {
            get { return _currEffectorFamily == MEffectorFamily.KX; }
        }

        public MController(string startupPath)
        {
            // The startup path is used only to locate the custom-mode data files.
            customModeDataFileManager = new CustomModeDataFileManager(startupPath);

            // A start begins with the preferences' model (the last connected one, or the chosen one),
            // else with K19; the real device model replaces it after a connect reports its model.
            DeviceModel deviceModel = DeviceModel.K19;
            ProductsConfig.GetDeviceModelFromText(Config.GetInstance().defaultDevcieModel, ref deviceModel);
            mEffectorModel = new BelreLioEffectorModel(deviceModel);
            mEffectorSeralizer = new MEffectorSeralizer(mEffectorModel);
            mPresetDataManager = new MPresetDataManager(mEffectorSeralizer, customModeDataFileManager);
            mEffectorThreshold = new MEffectorThreshold(mEffectorModel);
            userPresetDataManagement = new UserPresetDataManagement(mEffectorModel);

            // Assigning the family here also sets the DSP sample rate and EQ mode for the starting
            // family.
            currEffectorFamily = ProductsConfig.EffectorModelToFamily(mEffectorModel.currModel);
            nextEffectorFamily = currEffectorFamily;

            // Must exist before CreateMEffector below, because every family comm service is built
            // around commSvc.
            commSvc = new MCommService(commEvent);

            // The starting family's pair is created and registered at once, so the comm service
            // has a family handler before the first connect.
            mEffectorMap[currEffectorFamily] = CreateMEffector(currEffectorFamily);
            commSvc.RegisterCommService(mEffectorMap[currEffectorFamily].commService);

            rcClientEngine = new RCClientEngine(rcLocalEvent, rcRemoteEvent, mEffectorSeralizer);

            // Handlers are attached last, after every field they read (rcClientEngine, commSvc,
            // the map) has been set.
            commEvent.RegisterHandler(CommEventHandler);
            effectorEvent.RegisterHandler(EffectorEventHandler);
            rcLocalEvent.RegisterHandler(RCLocalEventEventHandler);
            rcRemoteEvent.RegisterHandler(RCRemoteEventEventHandler);
        }

        /// <summary>
        /// Selects a model without talking to the device. It returns false when the model is
        /// already current. Otherwise it sets both curr and next model. Only a change of family
        /// switches the DSP settings and re-registers the comm service; moving between two models
        /// of the same family just updates the model fields.
        /// </summary>
        public bool SwitchCurrDeviceModel(DeviceModel deviceModel)
        {
            if (mEffectorModel.currModel == deviceModel)
                return false;

            mEffectorModel.currModel = deviceModel;
            mEffectorModel.nextModel = deviceModel;

            nextEffectorFamily = ProductsConfig.EffectorModelToFamily(deviceModel);

            if (currEffectorFamily != nextEffectorFamily)
            {
                currEffectorFamily = nextEffectorFamily;

                // The new family may never have been used yet; creating it here keeps the lookup
                // on the next line from failing.
                if (!mEffectorMap.ContainsKey(nextEffectorFamily))
                {
                    mEffectorMap[nextEffectorFamily] = CreateMEffector(nextEffectorFamily);
                }

                commSvc.RegisterCommService(mEffectorMap[nextEffectorFamily].commService);
            }

            return true;
        }

        #region Constructors

        /// <summary>
        /// Builds one family's model on the shared effectorEvent and mEffectorModel, plus a comm
        /// service bound to that model and to commSvc. Any family other than the four handled ones
        /// throws.
        /// </summary>
        private MEffector CreateMEffector(MEffectorFamily effectorFamily_)
        {
            switch (effectorFamily_)
            {
                case MEffectorFamily.FX:
                    {
                        FXEffectorModel effector = new FXEffectorModel(effectorEvent, mEffectorModel);
                        FXCommService commService = new FXCommService(effector, commSvc);
                        return new MEffector(effector, commService);
                    }

                case MEffectorFamily.KX:
                    {
                        KXEffectorModel effector = new KXEffectorModel(effectorEvent, mEffectorModel);
                        KXCommService commService = new KXCommService(effector, commSvc);
                        return new MEffector(effector, commService);
                    }

                case MEffectorFamily.VX:
                    {
                        VXEffectorModel effector = new VXEffectorModel(effectorEvent, mEffectorModel);
                        VXCommService commService = new VXCommService(effector, commSvc);
                        return new MEffector(effector, commService);
                    }

                case MEffectorFamily.MX:
                    {
                        MXEffectorModel effector = new MXEffectorModel(effectorEvent, mEffectorModel);
                        MXCommService commService = new MXCommService(effector, commSvc);
                        return new MEffector(effector, commService);
                    }

                default:
                    throw new Exception("MController.CreateMEffector 参数错误!");
            }
        }

        #endregion

        #region Notification handlers

        /// <summary>
        /// Routes model changes. In local remote-control mode they go to the remote peer instead of
        /// the local comm path. Otherwise they are reposted on commEvent, where CommEventHandler
        /// passes them on to controllerEvent.
        /// </summary>
        private void EffectorEventHandler(object sender, EventBusArgs e)
        {
            if (rcClientEngine.localRCModeIsOn)
            {
                LogHelper.WriteInfo("MController.EffectorEventHandler()...type: {0} ", e.type);
                rcClientEngine.localClient.SendEffectorEvent(e);
            }
            else
                commEvent.NotifyObeserver(e);
        }

        /// <summary>
        /// Handles everything posted on commEvent, from the comm service and from
        /// EffectorEventHandler.
        /// </summary>
        private void CommEventHandler(object sender, EventBusArgs e)
        {
            // In remote mode this computer serves another one: the model and data completions
            // still update the local effector so the next upload has current state, the comm state
            // still updates the local connected flag and window so they follow the device link
            // during and after the session, and then only the listed event types go back across
            // the link; all other comm events are swallowed and never reach the local UI.
            if (rcClientEngine.remoteRCModeIsOn)
            {
                if (e.type == EventType.LoadEffectorModelCompleted)
                {
                    LoadEffectorModelCompletedArgs args = e as LoadEffectorModelCompletedArgs;
                    LoadEffectorModelCompletedHandler(args.model);
                }
                else if (e.type == EventType.LoadDataCompleted)
                {
                    LoadDataCompletedArgs args = e as LoadDataCompletedArgs;
                    LoadDataCompletedHandler(args.commProcess, args.effectorModel);
                }
                else if (e.type == EventType.CommStateChanged)
                    UpdateCommStatus(e as CommStateChangedArgs);

                switch (e.type)
                {
                    case EventType.LoadEffectorModelCompleted:
                    case EventType.LoadDataCompleted:
                    case EventType.UploadDataCompleted:
                    case EventType.CallDeviceModeCompleted:
                    case EventType.CommStateChanged:
                    case EventType.CommCompleted:
                    case EventType.CommInterrupted:
                    case EventType.ConnectionIsDisconnected:
                    case EventType.OutputLimiterStatusLoaded:
                    case EventType.CommProgressUpdated:
                    case EventType.StartSaveMode:
                    case EventType.SaveModeCompleted:
                        rcClientEngine.remoteClient.SendCommEvent(e);
                        return;

                    default:
                        return;
                }
            }
            else
            {
                // Local mode: the five state-changing types are applied here and not forwarded as
                // they are; CommStateChanged reaches the UI only through the commState setter.
                // Every other type goes to controllerEvent unchanged.
                if (e.type == EventType.CommStateChanged)
                    UpdateCommStatus(e as CommStateChangedArgs);
                else if (e.type == EventType.LoadEffectorModelCompleted)
                {
                    LoadEffectorModelCompletedArgs args = e as LoadEffectorModelCompletedArgs;
                    LoadEffectorModelCompletedHandler(args.model);
                }
                else if (e.type == EventType.LoadDataCompleted)
                {
                    LoadDataCompletedArgs args = e as LoadDataCompletedArgs;
                    LoadDataCompletedHandler(args.commProcess, args.effectorModel);
                }
                else if (e.type == EventType.CallDeviceModeCompleted)
                {
                    CallDeviceModeCompletedArgs args = e as CallDeviceModeCompletedArgs;
                    CallDeviceModeCompletedHandler(args.commProcess, args.effectorModel);
                }
                else if (e.type == EventType.UploadDataCompleted)
                {
                    UploadDataCompletedArgs args = e as UploadDataCompletedArgs;
                    UploadDataCompletedHandler(args.effectorModel);
                }
                else
                    controllerEvent.NotifyObeserver(e);
            }
        }

        /// <summary>
        /// The flag is set before commState, because the commState setter raises the notification
        /// and listeners should already see the updated flag.
        /// </summary>
        private void UpdateCommStatus(CommStateChangedArgs args)
        {
            _isConnected = (args.commState == CommState.Connected);
            commState = args.commState;
        }

        /// <summary>
        /// First stage of a connect. The reported model becomes only "next". That family's pair is
        /// created if needed and its comm service registered, so the rest of the session runs
        /// through the matching family. currModel and currEffectorFamily stay as they were until
        /// LoadDataCompletedHandler.
        /// </summary>
        private void LoadEffectorModelCompletedHandler(DeviceModel model)
        {
            LogHelper.WriteDebug("LoadEffectorModelCompletedHandler()...Device Model: {0}", model);

            mEffectorModel.nextModel = model;
            nextEffectorFamily = ProductsConfig.EffectorModelToFamily(model);

            if (!mEffectorMap.ContainsKey(nextEffectorFamily))
                mEffectorMap[nextEffectorFamily] = CreateMEffector(nextEffectorFamily);

            commSvc.RegisterCommService(mEffectorMap[nextEffectorFamily].commService);
        }

        /// <summary>
        /// Second stage of a connect: commits the model reported earlier, then moves the loaded
        /// data into that family's model.
        /// </summary>
        private void LoadDataCompletedHandler(CommProcess commProcess, EffectorModelBase effectorModel)
        {
            // Commits what LoadEffectorModelCompletedHandler or SwitchCurrDeviceModel stored as
            // next; without an earlier model report the value simply stays the same.
            mEffectorModel.currModel = mEffectorModel.nextModel;

            if (Config.GetInstance().useLastConnectedModelWhenStarts)
            {
                // With the last-connected option on, the committed model's label becomes the next
                // startup default that the constructor reads.
                Config.GetInstance().defaultDevcieModel = BelreLioEffectorModel.GetModelLabel(mEffectorModel.currModel);
            }

            if (currEffectorFamily != nextEffectorFamily)
            {
                // Changing the family here switches the DSP settings. The progress event posted
                // next goes through commEvent, so CommEventHandler passes it to the UI in local
                // mode, or forwards it to the peer in remote mode.
                currEffectorFamily = nextEffectorFamily;
                commEvent.NotifyObeserver(new CommProgressUpdatedArgs(localization["comm.initializingUI"], true, 0, false));
            }

            // Every path that sets nextEffectorFamily (constructor, SwitchCurrDeviceModel,
            // LoadEffectorModelCompletedHandler) also makes sure its entry exists, so this lookup
            // finds one.
            MEffector mEffector = mEffectorMap[nextEffectorFamily];
            EffectorModelBase currEffectorModel = mEffector.effectorModel;
            // A full load passes true to CopyFrom, while the mode-call and upload paths pass
            // false.
            currEffectorModel.CopyFrom(effectorModel, true);
            OnDataLoadedCompletedHandler();

            // Only a pro-mode connect rebuilds the frequency-response and EQ graphics; an
            // easy-mode load skips this.
            if (commProcess == CommProcess.ProModeConnectLoadData)
            {
                // Rebuilds unless the model both supports encryption and holds private data; for
                // example, supported and private skips the rebuild, while unsupported always
                // rebuilds.
                if (!currEffectorModel.isSupportDataEncryption || !currEffectorModel.dataIsPrivate)
                {
                    currEffectorModel.InitFreqRespAndEQGraphic();
                }
            }
        }

        /// <summary>
        /// After recalling a stored device mode, the returned data is copied into the current
        /// family's model. The family does not change here, so currEffector is used rather than
        /// nextEffectorFamily.
        /// </summary>
        private void CallDeviceModeCompletedHandler(CommProcess commProcess, EffectorModelBase effectorModel)
        {
            EffectorModelBase currEffectorModel = currEffector.effectorModel;
            currEffectorModel.CopyFrom(effectorModel, false);
            // Stores the recalled index as the field's initV, taken from the received model's
            // current value.
            currEffectorModel.system.deviceModeCallIndex.initV = effectorModel.system.deviceModeCallIndex.v;
            OnDataLoadedCompletedHandler();

            if (commProcess == CommProcess.ProModeCallDeviceMode)
            {
                if (!currEffectorModel.isSupportDataEncryption || !currEffectorModel.dataIsPrivate)
                {
                    currEffectorModel.InitFreqRespAndEQGraphic();
                }
            }
        }

        /// <summary>
        /// After an upload, the model is refreshed from the returned data and marked as changed by
        /// the user. The graphics are rebuilt under the same encryption rule, whatever process ran
        /// the upload.
        /// </summary>
        void UploadDataCompletedHandler(EffectorModelBase effectorModel)
        {
            EffectorModelBase currEffectorModel = currEffector.effectorModel;
            currEffectorModel.CopyFrom(effectorModel, false);
            currEffectorModel.dataChangeedByUser = true;

            if (!currEffectorModel.isSupportDataEncryption || !currEffectorModel.dataIsPrivate)
                currEffectorModel.InitFreqRespAndEQGraphic();
        }

        /// <summary>
        /// Local-client side: events from the remote peer are applied the same way
        /// CommEventHandler's local branch applies device events. They are ignored whenever local
        /// remote-control mode is off.
        /// </summary>
        void RCLocalEventEventHandler(object sender, EventBusArgs e)
        {
            if (rcClientEngine.localRCModeIsOn)
            {
                LogHelper.WriteInfo("MController.RCLocalEventEventHandler()...type: {0} ", e.type);

                // While connected, a remote-control disconnect only clears the flag and stops;
                // commState is not changed and nothing reaches controllerEvent. When not
                // connected, these types fall through to the else branch and go to
                // controllerEvent.
                if (_isConnected && (e.type == EventType.RCDisconnectFromServer ||
                    e.type == EventType.RCDisconnectedFromServer ||
                    e.type == EventType.RCDisconnectedFromRc ||
                    e.type == EventType.RCDisconnectFromRc))
                {
                    _isConnected = false;
                    return;
                }

                if (e.type == EventType.CommStateChanged)
                    UpdateCommStatus(e as CommStateChangedArgs);
                else if (e.type == EventType.LoadEffectorModelCompleted)
                {
                    LoadEffectorModelCompletedArgs args = e as LoadEffectorModelCompletedArgs;
                    LoadEffectorModelCompletedHandler(args.model);
                }
                else if (e.type == EventType.LoadDataCompleted)
                {
                    LoadDataCompletedArgs args = e as LoadDataCompletedArgs;
                    LoadDataCompletedHandler(args.commProcess, args.effectorModel);
                }
                else if (e.type == EventType.CallDeviceModeCompleted)
                {
                    CallDeviceModeCompletedArgs args = e as CallDeviceModeCompletedArgs;
                    CallDeviceModeCompletedHandler(args.commProcess, args.effectorModel);
                }
                else if (e.type == EventType.UploadDataCompleted)
                {
                    UploadDataCompletedArgs args = e as UploadDataCompletedArgs;
                    UploadDataCompletedHandler(args.effectorModel);
                }
                else
                    controllerEvent.NotifyObeserver(e);
            }
        }

        /// <summary>
        /// Remote-server side: turns requests from the remote client into calls on the local comm
        /// service; nothing happens unless remote mode is on.
        /// </summary>
        void RCRemoteEventEventHandler(object sender, EventBusArgs e)
        {
            if (!rcClientEngine.remoteRCModeIsOn)
                return;

            bool forceDisconnectIfConnected = false;

            if (commSvc.isConnected &&
                (e.type == EventType.RCDisconnectFromServer ||
                e.type == EventType.RCDisconnectedFromServer ||
                e.type == EventType.RCDisconnectedFromRc ||
                e.type == EventType.RCDisconnectFromRc))
            {
                forceDisconnectIfConnected = true;
            }
         
            // A lost remote-control link while the device is connected drops the device link
            // first. The four disconnect types then reach the default case and return.
            if (forceDisconnectIfConnected)
                commSvc.ForcedDisconnect();

            switch (e.type)
            {
                case EventType.RCProModeConnectAndLoadData:
                    commSvc.AsyncProModeConnectAndLoadData();
                    break;

                case EventType.RCEasyModeConnectAndLoadData:
                    commSvc.AsyncEasyModeConnectAndLoadData();
                    break;

                case EventType.RCProModeCallDeviceMode:
                    // The as-cast expects the args subtype that matches the event type; the same
                    // holds for the other request cases with payloads.
                    commSvc.AsyncProModeCallDeviceMode((e as RCProModeCallDeviceModeArgs).modeIndex);
                    break;

                case EventType.RCEasyModeCallDeviceMode:
                    commSvc.AsyncEasyModeCallDeviceMode((e as RCEasyModeCallDeviceModeArgs).modeIndex);
                    break;

                case EventType.RCProModeUpdateToBeUploadedData:
                    RCProModeUpdateToBeUploadedDataArgs args1 = e as RCProModeUpdateToBeUploadedDataArgs;
                    commSvc.UpdateToBeUploadedData(args1.effectorModel); 
                    break;

                case EventType.RCProModeUploadData:
                    commSvc.AsyncProModeUploadData2Device();
                    break;

                case EventType.RCEasyUploadMultiPresetData:
                    RCEasyUploadMultiPresetDataArgs args2 = e as RCEasyUploadMultiPresetDataArgs;
                    commSvc.AsyncEasyModeUploadMultiModeData(args2.modeList); 
                    break;

                // General function
                case EventType.RCForcedDisconnect:
                    commSvc.ForcedDisconnect();
                    break;

                case EventType.RCReadSystemSatatus:
                    commSvc.ReadSystemSatatus();
                    break;

                // UI modification events, need push them to UI:
                case EventType.DataParamChanged:
                case EventType.EQChanged:
                case EventType.PasswordChanged:
                case EventType.SaveDeviceMode:
                case EventType.UpdateModuleAllData:
                    commEvent.NotifyObeserver(e); 
                    break;

                default:
                    return;
            }
        }

        #endregion

        /// <summary>
        /// Stops the comm service on exit; it does not touch the remote-control engine.
        /// </summary>
        public void StopService()
        {
            // stop comm port when exit;
            commSvc.StopService();
        }

        /// <summary>
        /// Returns false only when local remote-control mode is on but no remote link exists, and
        /// then raises LCNotConnectedToRC on rcEvent; otherwise it returns true.
        /// </summary>
        public bool CanConnectToDevice()
        {
            if (rcClientEngine.localRCModeIsOn && !rcClientEngine.localClient.rcConnected)
            {
                rcEvent.NotifyObeserver(new LCNotConnectedToRCArgs());
                return false;
            }

            return true;
        }

        #region Functions for communication

        /// <summary>
        /// Each request method below makes the same choice. With local remote-control mode on, the
        /// request goes through localClient, and the matching completions are handled in
        /// RCLocalEventEventHandler. Otherwise it goes to commSvc, and the results come back on
        /// commEvent.
        /// </summary>
        public void AsyncProModeConnectAndLoadData()
        {
            if (rcClientEngine.localRCModeIsOn)
            {
                LogHelper.WriteInfo("MController.AsyncProModeConnectAndLoadData()...");
                rcClientEngine.localClient.ProModeConnectAndLoadData();
            }
            else
                commSvc.AsyncProModeConnectAndLoadData();
        }

        public void AsyncEasyModeConnectAndLoadData()
        {
            if (rcClientEngine.localRCModeIsOn)
            {
                LogHelper.WriteInfo("MController.AsyncEasyModeConnectAndLoadData()...");
                rcClientEngine.localClient.EasyModeConnectAndLoadData();
            }
            else
                commSvc.AsyncEasyModeConnectAndLoadData();
        }

        /// <summary>
        /// modeIndex is passed on unchanged to either target.
        /// </summary>
        public void AsyncProModeCallDeviceMode(short modeIndex)
        {
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.ProModeCallDeviceMode(modeIndex);
            else
                commSvc.AsyncProModeCallDeviceMode(modeIndex);
        }

        public void AsyncEasyModeCallDeviceMode(short modeIndex)
        {
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.EasyModeCallDeviceMode(modeIndex);
            else
                commSvc.AsyncEasyModeCallDeviceMode(modeIndex);
        }

        /// <summary>
        /// Stages the model to be sent by a later upload call; it starts no transfer by itself.
        /// </summary>
        public void UpdateToBeUploadedData(EffectorModelBase effectorModel)
        {
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.UpdateToBeUploadedData(effectorModel);
            else
                commSvc.UpdateToBeUploadedData(effectorModel);
        }

        public void AsyncProModeUploadData2Device()
        {
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.ProModeProModeUploadData();
            else
                commSvc.AsyncProModeUploadData2Device();
        }

        /// <summary>
        /// The list is passed through as is, and its handling belongs to the target.
        /// </summary>
        public void AsyncEasyModeUploadMultiPresetData(List<MDeviceMode> deviceModeList)
        {
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.EasyModeUploadMultiPresetData(deviceModeList);
            else
                commSvc.AsyncEasyModeUploadMultiModeData(deviceModeList);
        }

        // General function, not in threads, in ther main thread
        public void ForcedDisconnect()
        {
            // Follows the same local remote-control check as the other request methods.
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.ForcedDisconnect();
            else
                commSvc.ForcedDisconnect();
        }

        /// <summary>
        /// Both targets receive the same call, with no arguments.
        /// </summary>
        public void ReadSystemSatatus()
        {
            if (rcClientEngine.localRCModeIsOn)
                rcClientEngine.localClient.ReadSystemSatatus();
            else
                commSvc.ReadSystemSatatus();
        }

        #endregion

        /// <summary>
        /// Picks the storage class for the committed family and writes that family's model together
        /// with the current model type and the super-user flag. A family outside the four handled
        /// ones writes nothing.
        /// </summary>
        public void SeralizeCurrEffectorModelToFile(string path)
        {
            if (currEffectorFamily == MEffectorFamily.FX)
                FXDataStorage.SaveToFile(fxEffectorModel, mEffectorModel.currModelType, path, isSuperUserMode);
            else if (currEffectorFamily == MEffectorFamily.KX)
                KXDataStorage.SaveToFile(kxEffectorModel, mEffectorModel.currModelType, path, isSuperUserMode);
            else if (currEffectorFamily == MEffectorFamily.VX)
                VXDataStorage.SaveToFile(vxEffectorModel, mEffectorModel.currModelType, path, isSuperUserMode);
            else if (currEffectorFamily == MEffectorFamily.MX)
                MXDataStorage.SaveToFile(mxEffectorModel, mEffectorModel.currModelType, path, isSuperUserMode);
        }

        /// <summary>
        /// Three cases: local remote-control mode off returns a single space; mode on and linked
        /// returns fixed text formatted with the target ID code and IP; mode on without a link
        /// returns a different fixed text.
        /// </summary>
        public string RmoteControlMessage
        {
            get
            {
                if (rcClientEngine.localRCModeIsOn)
                {
                    if (rcClientEngine.localClient.rcConnected)
                    {
                        return string.Format("    远程控制  已经连接到 ID:{0}, IP:{1}  ",
                            rcClientEngine.localClient.targetIDCode, rcClientEngine.localClient.targetIP);
                    }
                    else
                        return "    远程控制  未连接远程主机  ";
                }
                else
                    return " ";
            }
        }

        #region helper functions

        /// <summary>
        /// Called after data is copied in by the connect and mode-call handlers, but not by the
        /// upload handler. It acts only when the committed family is MX and its model exists.
        /// </summary>
        private void OnDataLoadedCompletedHandler()
        {
            if (currEffectorFamily == MEffectorFamily.MX && mxEffectorModel != null)
                mxEffectorModel.ResetMicModuleNoiseGate();
        }
        #endregion

        #region Static helper functions

        /// <summary>
        /// Used by the currEffectorFamily setter: MX runs at 48K, while the other families and any
        /// unknown value use 96K.
        /// </summary>
        public static DSPHelper.sampleRate GetEffectorFamilySampleRate(MEffectorFamily effectorFamily_)
        {
            switch (effectorFamily_)
            {
                case MEffectorFamily.FX:
                    return DSPHelper.sampleRate.sr96K;

                case MEffectorFamily.KX:
                    return DSPHelper.sampleRate.sr96K;

                case MEffectorFamily.VX:
                    return DSPHelper.sampleRate.sr96K;

                case MEffectorFamily.MX:
                    return DSPHelper.sampleRate.sr48K;

                default:
                    return DSPHelper.sampleRate.sr96K;
            }
        }

        /// <summary>
        /// Used by the currEffectorFamily setter: only KX selects the Professional EQ mode, and
        /// every other family, including unknown values, gets Classical.
        /// </summary>
        public static DSPHelper.EQMode GetEffectorFamilyEQMode(MEffectorFamily effectorFamily_)
        {
            switch (effectorFamily_)
            {
                case MEffectorFamily.FX:
                    return DSPHelper.EQMode.Classical;

                case MEffectorFamily.KX:
                    return DSPHelper.EQMode.Professional;

                case MEffectorFamily.VX:
                    return DSPHelper.EQMode.Classical;

                case MEffectorFamily.MX:
                    return DSPHelper.EQMode.Classical;

                default:
                    return DSPHelper.EQMode.Classical;
            }
        }
        #endregion
    }
}

using System.Text;

namespace GARDENIA.Properties
{
    // The English language pack, in the Localization/Content/Item form that Misc/Localization reads.
    // Written for this build from the built-in Chinese texts; it sets every key of Localization.cs.
    internal static partial class Resources
    {
        internal static byte[] lang_en_US => Encoding.UTF8.GetBytes(LangEnUSXml);

        private const string LangEnUSXml = @"<Localization><Content>
<Item key='formEasyMode' value='Easy Mode'/>
<Item key='formProMode' value='Pro Mode'/>
<Item key='formMain.remoteControl' value='Remote Control'/>
<Item key='formMain.controlTheOtherParty' value='Control the Other Party'/>
<Item key='formMain.controlledRemotelyByTheOtherParty' value='Let the Other Party Control This Computer'/>
<Item key='formMain.videoTutorial' value='Video Tutorial'/>
<Item key='formMain.openVideoTutorial' value='Open the Online Video Tutorial'/>
<Item key='formMain.showTutorialQRCode' value='Show the Tutorial QR Code'/>
<Item key='formMain.scanQRCode' value='Scan to open the online video tutorial'/>
<Item key='ok' value='OK'/>
<Item key='cancel' value='Cancel'/>
<Item key='buttonConnection.connect' value='Connect'/>
<Item key='buttonConnection.disconnect' value='Disconnect'/>
<Item key='systemIsBusyAndTryAgain' value='The system is busy, please try again later!'/>
<Item key='commInterrupted' value='Communication interrupted!'/>
<Item key='musicVol' value='Music'/>
<Item key='micVol' value='Mic'/>
<Item key='effectVol' value='Effect'/>
<Item key='timbre' value='Timbre'/>
<Item key='cylelinPresets' value='Presets'/>
<Item key='cylelinPresets.jazz' value='Jazz'/>
<Item key='cylelinPresets.rock' value='Rock'/>
<Item key='cylelinPresets.RAndB' value='R&amp;B'/>
<Item key='cylelinPresets.Hiphop' value='hip-hop'/>
<Item key='cylelinPresets.pop' value='Pop'/>
<Item key='cylelinPresets.dance' value='Dance'/>
<Item key='cylelinPresets.classical' value='Classical'/>
<Item key='cylelinPresets.customX' value='Custom {0}'/>
<Item key='cylelinPresets.off' value='Off'/>
<Item key='cylelinNoDeviceFound' value='No device found'/>
<Item key='cylelinDataBeenChanged' value='The data has not been saved. Exit anyway?'/>
<Item key='cylelinEQSelect' value='Select EQ'/>
<Item key='cylelinEQImport' value='Import EQ'/>
<Item key='cylelinEQExport' value='Export EQ'/>
<Item key='cylelinEQSave' value='Save EQ'/>
<Item key='formProMode.music' value='Music'/>
<Item key='formProMode.musicDeq' value='Music DEQ'/>
<Item key='formProMode.mic' value='Mic'/>
<Item key='formProMode.micDeq' value='Mic DEQ'/>
<Item key='formProMode.effect' value='Effect'/>
<Item key='formProMode.mainOutput' value='Main Output'/>
<Item key='formProMode.aux1' value='Aux Output 1'/>
<Item key='formProMode.aux2' value='Aux Output 2'/>
<Item key='formProMode.sur' value='Rear Output'/>
<Item key='formProMode.system' value='System'/>
<Item key='formProMode.monitor' value='Monitor'/>
<Item key='formProMode.deviceModels' value='Device Models'/>
<Item key='formProMode.rtaOptions' value='RTA Options'/>
<Item key='formProMode.commSettings' value='Comm Settings'/>
<Item key='formProMode.preferences' value='Preferences'/>
<Item key='formProMode.language' value='语言/Language'/>
<Item key='formProMode.help' value='Help'/>
<Item key='formProMode.viewHelp' value='View Help'/>
<Item key='formProMode.openLogFileLocation' value='Open Log File Folder'/>
<Item key='formProMode.about' value='About'/>
<Item key='eqGroupPanel.xBandEq' value='{0}-Band EQ'/>
<Item key='eqGroupPanel.xBandEchoEq' value='{0}-Band Echo EQ'/>
<Item key='eq.type' value='Type'/>
<Item key='eq.gain' value='Gain'/>
<Item key='eq.freq' value='Freq'/>
<Item key='eq.q' value='Q'/>
<Item key='deq.cm' value='Mode'/>
<Item key='deq.ampSen' value='Amp Sensitivity'/>
<Item key='deq.threshold' value='Threshold'/>
<Item key='deq.attack' value='Attack'/>
<Item key='deq.release' value='Release'/>
<Item key='deq.ratio' value='Ratio'/>
<Item key='deq.dm' value='Dynamic Mode'/>
<Item key='fastMode' value='Fast'/>
<Item key='mediumMode' value='Medium'/>
<Item key='slowMode' value='Slow'/>
<Item key='cylelin.volume' value='Volume'/>
<Item key='drcdre.threshold' value='DRCDRE Threshold'/>
<Item key='drcdre.attack' value='DRCDRE Attack'/>
<Item key='drcdre.release' value='DRCDRE Release'/>
<Item key='drcdre.ratio' value='DRCDRE Ratio'/>
<Item key='drcdre.depth' value='DRCDRE Depth'/>
<Item key='compressorPanel.threshold' value='Threshold'/>
<Item key='compressorPanel.attack' value='Attack'/>
<Item key='compressorPanel.release' value='Release'/>
<Item key='compressorPanel.ratio' value='Ratio'/>
<Item key='limiterPanel' value='Limiter'/>
<Item key='limiterPanel.threshold' value='Threshold'/>
<Item key='limiterPanel.attack' value='Attack'/>
<Item key='limiterPanel.release' value='Release'/>
<Item key='limiterPanel.clipThreshold' value='Clip Threshold'/>
<Item key='limiterPanel.clipRelease' value='Clip Release'/>
<Item key='limiterPanel.ratio' value='Limiter Ratio'/>
<Item key='limiterPanel.mode' value='Limiter Mode'/>
<Item key='mixerPanel.musicLevel' value='Music Level'/>
<Item key='mixerPanel.micLevel' value='Mic Level'/>
<Item key='mixerPanel.echoLevel' value='Echo Level'/>
<Item key='mixerPanel.reverbLevel' value='Reverb Level'/>
<Item key='eqReset' value='EQ Reset'/>
<Item key='autoMode' value='Auto'/>
<Item key='manualMode' value='Manual'/>
<Item key='singMode' value='Sing'/>
<Item key='discoMode' value='Disco'/>
<Item key='eqReset.tips' value='Reset your equalizer?'/>
<Item key='deqReset' value='DEQ Reset'/>
<Item key='deqReset.tips' value='This resets the DEQ parameters. Continue?'/>
<Item key='panelMusic.musicInput' value='Music Input'/>
<Item key='panelMusic.musicInputPort' value='Music Input Port'/>
<Item key='panelMusic.musicInputGain' value='Music Input Gain'/>
<Item key='panelMusic.musicInputPort3Gain' value='Port 3 Input Gain'/>
<Item key='panelMusic.port' value='Port'/>
<Item key='panelMusic.fiberPort' value='The optical port is detected automatically'/>
<Item key='panelMusic.musicHpf' value='Music HPF'/>
<Item key='panelMic.micInput' value='Mic Input'/>
<Item key='panelMic.micInput.ab.mixed' value='A+B Mixed'/>
<Item key='panelMic.micInput.single.a' value='Single A'/>
<Item key='panelMic.micInput.single.b' value='Single B'/>
<Item key='panelMic.micFBE' value='Mic Frequency Shift'/>
<Item key='panelMic.micNoiseGate' value='Noise Gate'/>
<Item key='panelMic.micHpf' value='Mic HPF'/>
<Item key='panelMic.micLpf' value='Mic LPF'/>
<Item key='panelMic.micLpfType' value='LPF Type'/>
<Item key='panelEffect.echo.echoLevel' value='Echo Effect Level'/>
<Item key='panelEffect.echo.echoDirectLevel' value='Echo Direct Level'/>
<Item key='panelEffect.echo.hpf' value='Echo HPF'/>
<Item key='panelEffect.echo.hpfType' value='Echo HPF Slope'/>
<Item key='panelEffect.echo.lpf' value='Echo LPF'/>
<Item key='panelEffect.echo.lpfQ' value='Echo LPF Slope'/>
<Item key='panelEffect.echo.lpfType' value='Echo LPF Slope'/>
<Item key='panelEffect.echo.preDelay' value='Echo Pre-delay'/>
<Item key='panelEffect.echo.delay' value='Echo Delay'/>
<Item key='panelEffect.echo.repeat' value='Echo Repeat'/>
<Item key='panelEffect.echo.rChPreDelay' value='Echo Right Ch Pre-delay'/>
<Item key='panelEffect.echo.rChDelay' value='Echo Right Ch Delay'/>
<Item key='panelEffect.reverb.reverbLevel' value='Mic Reverb Effect Level'/>
<Item key='panelEffect.reverb.reverbDirectLevel' value='Mic Reverb Direct Level'/>
<Item key='panelEffect.reverb.hpf' value='Reverb HPF'/>
<Item key='panelEffect.reverb.hpfType' value='Reverb HPF Slope'/>
<Item key='panelEffect.reverb.lpf' value='Reverb LPF'/>
<Item key='panelEffect.reverb.lpfType' value='Reverb LPF Slope'/>
<Item key='panelEffect.reverb.micHpf' value='Reverb Mic HPF'/>
<Item key='panelEffect.reverb.micLpf' value='Reverb Mic LPF'/>
<Item key='panelEffect.reverb.musicHpf' value='Reverb Music HPF'/>
<Item key='panelEffect.reverb.musicLpf' value='Reverb Music LPF'/>
<Item key='panelEffect.reverb.preDelay' value='Reverb Pre-delay'/>
<Item key='panelEffect.reverb.delay' value='Reverb Delay'/>
<Item key='panelEffect.reverb.bassDamp' value='Reverb Bass Damping'/>
<Item key='panelEffect.reverb.trebleDamp' value='Reverb Treble Damping'/>
<Item key='panelEffect.reverb.musicReverbLevel' value='Music to Reverb'/>
<Item key='panelEffect.dEffect.threshold' value='Threshold'/>
<Item key='panelEffect.dEffect.gain' value='Dynamic Gain'/>
<Item key='panelOutput.hpfFreq' value='HPF'/>
<Item key='panelOutput.hpfQ' value='HPF Q'/>
<Item key='panelOutput.hpfMode' value='HPF Mode'/>
<Item key='panelOutput.lpfFreq' value='LPF'/>
<Item key='panelOutput.lpfQ' value='LPF Q'/>
<Item key='panelOutput.lpfMode' value='LPF Mode'/>
<Item key='panelOutput.leftChDelay' value='Left Ch Delay'/>
<Item key='panelOutput.rightChDelay' value='Right Ch Delay'/>
<Item key='panelOutput.leftChMute' value='Left Ch Mute'/>
<Item key='panelOutput.rightChMute' value='Right Ch Mute'/>
<Item key='panelOutput.leftChPhase' value='Left Ch Phase Invert'/>
<Item key='panelOutput.rightChPhase' value='Right Ch Phase Invert'/>
<Item key='panelOutput.delay' value='Delay'/>
<Item key='panelOutput.mute' value='Mute'/>
<Item key='panelOutput.phase' value='Phase Invert'/>
<Item key='panelOutput.linkage' value='Link'/>
<Item key='panelOutput.leftCh' value='L'/>
<Item key='panelOutput.rightCh' value='R'/>
<Item key='panelSystem.volMgt' value='Volume Management'/>
<Item key='panelSystem.volMgt.musicStartVolume' value='Music Start Volume'/>
<Item key='panelSystem.volMgt.musicMaxVolume' value='Music Max Volume'/>
<Item key='panelSystem.volMgt.micStartVolume' value='Mic Start Volume'/>
<Item key='panelSystem.volMgt.micMaxVolume' value='Mic Max Volume'/>
<Item key='panelSystem.volMgt.effectStartVolume' value='Effect Start Volume'/>
<Item key='panelSystem.volMgt.effectMaxVolume' value='Effect Max Volume'/>
<Item key='panelSystem.volMgt.quickSettings' value='Quick Settings'/>
<Item key='panelSystem.autoLockKeyboard' value='Auto Keyboard Lock'/>
<Item key='panelSystem.enabled' value='On'/>
<Item key='panelSystem.disabled' value='Off'/>
<Item key='panelSystem.systemUser' value='System User Settings'/>
<Item key='panelSystem.systemPassword' value='System Password'/>
<Item key='panelSystem.ok' value='OK'/>
<Item key='panelSystem.normalUser' value='User'/>
<Item key='panelSystem.admin' value='Admin'/>
<Item key='panelSystem.passowrd.changeKeyboardLockPassowrd' value='Change Keyboard Lock Password'/>
<Item key='panelSystem.passowrd.changeSystemUserPassowrd' value='Change System Password'/>
<Item key='panelSystem.passowrd.oldPassowrd' value='Old Password'/>
<Item key='panelSystem.passowrd.newPassowrd' value='New Password'/>
<Item key='panelSystem.passowrd.confirmPassowrd' value='Confirm New Password'/>
<Item key='panelSystem.passowrd.inputError' value='Input error'/>
<Item key='panelSystem.passowrd.invalidInput' value='Invalid input!'/>
<Item key='panelSystem.passowrd.askForChangeKeyboardPassword' value='Change the keyboard lock password?'/>
<Item key='panelSystem.passowrd.askForChangeSystemPassword' value='Change the admin password?'/>
<Item key='panelSystem.dataBackupMgt' value='Data Backup'/>
<Item key='panelSystem.dataBackupMgt.number' value='No.'/>
<Item key='panelSystem.dataBackupMgt.dataName' value='Data Name'/>
<Item key='panelSystem.dataBackupMgt.backupFileName' value='Backup File Name'/>
<Item key='panelSystem.dataBackupMgt.save' value='Save Data to a Local File'/>
<Item key='panelSystem.dataBackupMgt.load' value='Load Data from a Local File'/>
<Item key='panelSystem.dataBackupMgt.loadData' value='Load Data'/>
<Item key='panelSystem.dataBackupMgt.openFileLocation' value='Open Folder'/>
<Item key='panelSystem.dataBackupMgt.delete' value='Delete'/>
<Item key='panelSystem.dataBackupMgt.factoryMode' value='Factory Mode'/>
<Item key='panelSystem.dataBackupMgt.customerData' value='User Data'/>
<Item key='panelSystem.dataBackupMgt.askForSaveAndOverwriteFile' value='The mode file {0} already exists. Overwrite it?'/>
<Item key='panelSystem.dataBackupMgt.failedToLoadDataAndFileNotExist' value='Failed to load data: the file does not exist!'/>
<Item key='panelSystem.dataBackupMgt.askForLoadAndOverwriteData' value='Loading {0} overwrites the current data. Continue?'/>
<Item key='panelSystem.dataBackupMgt.askForContinueLoadingData' value='The system is not connected. Load {0} anyway?'/>
<Item key='panelSystem.dataBackupMgt.failedToLoadDataAndFileDataError' value='Failed to load data: the file data is wrong!'/>
<Item key='panelSystem.dataBackupMgt.fileNotExist' value='The file {0} does not exist and may have been removed. Remove it from the list?'/>
<Item key='panelSystem.dataBackupMgt.askForDeleteBackupFile' value='Delete the mode backup file {0}?'/>
<Item key='panelSystem.dataBackupMgt.fileTypeError' value='Wrong file type!'/>
<Item key='panelSystem.dataBackupMgt.fileDataError' value='Wrong file data!'/>
<Item key='panelSystem.dataBackupMgt.failedToCopyFile' value='Failed to copy the file: ({0})!'/>
<Item key='panelSystem.dataBackupMgt.dataIsEncryptedAndCannotBeExported' value='The data is encrypted and cannot be exported!'/>
<Item key='panelSystem.dataBackupMgt.failedToSaveFile' value='Failed to save the file: ({0})!'/>
<Item key='panelSystem.deviceModeMgt' value='Device Modes'/>
<Item key='panelSystem.deviceModeMgt.deviceMode' value='Device Mode'/>
<Item key='panelSystem.deviceModeMgt.currDeviceMode' value='Current mode: '/>
<Item key='panelSystem.deviceModeMgt.modeName' value='Mode Name'/>
<Item key='panelSystem.deviceModeMgt.saveMode' value='Save Device Mode'/>
<Item key='panelSystem.deviceModeMgt.callMode' value='Call Device Mode'/>
<Item key='panelSystem.deviceModeMgt.askForCallModeData' value='Call mode {0}: {1}?'/>
<Item key='panelSystem.deviceModeMgt.cannotSave' value='The current user cannot save!'/>
<Item key='panelSystem.deviceModeMgt.askForSaveModeData' value='Save mode {0}: {1}?'/>
<Item key='panelSystem.deviceModeMgt.askForEncrpyData' value='Back up the data first: encryption cannot be undone. Continue?'/>
<Item key='panelSystem.deviceModeMgt.encrpyCurrModeData' value='Encrypt Current Mode Data'/>
<Item key='panelSystem.infraredRemoteControl' value='Infrared Remote Control'/>
<Item key='panelSystem.deviceInfo' value='Device Info'/>
<Item key='panelSystem.deviceID' value='Device ID: '/>
<Item key='panelSystem.devicePrototype' value='Prototype: '/>
<Item key='panelSystem.deviceFirmwareVersion' value='Firmware version: '/>
<Item key='panelSystem.deviceFirmwareBuildNumber' value='Build: '/>
<Item key='popMenu.thresholdUnit' value='Threshold unit: {0}'/>
<Item key='popMenu.mixerLevelUnit' value='Mixer level unit: {0}'/>
<Item key='popMenu.channelDelayUnit' value='Output delay unit: {0}'/>
<Item key='formModeQuickOperation' value='Mode Quick Operations'/>
<Item key='panelSystemSelection' value='System Selection'/>
<Item key='panelSystemSelection.loudspeaker' value='Loudspeaker'/>
<Item key='panelSystemSelection.powerAmplifier' value='Power Amplifier'/>
<Item key='panelSystemSelection.microphone' value='Microphone'/>
<Item key='panelSystemSelection.brand' value='Brand'/>
<Item key='panelSystemSelection.model' value='Model'/>
<Item key='panelSystemSelection.power' value='Power'/>
<Item key='panelSystemSelection.size' value='Size'/>
<Item key='panelSystemSelection.impedance' value='Impedance'/>
<Item key='panelSystemSelection.sensitivity' value='Sensitivity'/>
<Item key='panelSystemSelection.wired' value='Wired'/>
<Item key='panelSystemSelection.wireless' value='Wireless'/>
<Item key='panelSystemSelection.recommendedVolume' value='Recommended Volume'/>
<Item key='panelSystemSelection.clear' value='Clear'/>
<Item key='panelSystemSelection.all' value='All'/>
<Item key='panelSystemSelection.buildIn' value='Built-in'/>
<Item key='panelSystemSelection.customer' value='External'/>
<Item key='panelSystemSelection.selectedItem' value='Selected'/>
<Item key='panelSystemSelection.theExactMatchCouldNotBeFound' value='No exact match found'/>
<Item key='formExportPresetModeData' value='Export Preset Mode Data'/>
<Item key='formExportPresetModeData.modeFileName' value='Mode File Name'/>
<Item key='formExportPresetModeData.modeName' value='Mode Name'/>
<Item key='formExportPresetModeData.export' value='Export'/>
<Item key='formExportPresetModeData.openFileLocation' value='Open Folder'/>
<Item key='formExportPresetModeData.cannotBeEmpty' value='Cannot be empty!'/>
<Item key='formExportPresetModeData.loudspeakerBrand' value='Loudspeaker Brand'/>
<Item key='formExportPresetModeData.loudspeakerModel' value='Loudspeaker Model'/>
<Item key='formExportPresetModeData.powerAmplifierBrand' value='Amplifier Brand'/>
<Item key='formExportPresetModeData.powerAmplifierModel' value='Amplifier Model'/>
<Item key='formExportPresetModeData.powerAmplifierSensitivity' value='Amplifier Sensitivity'/>
<Item key='formExportPresetModeData.powerAmplifierSensitivityInputError' value='Wrong amplifier sensitivity!'/>
<Item key='formExportPresetModeData.microphoneBrand' value='Microphone Brand'/>
<Item key='formExportPresetModeData.microphoneModel' value='Microphone Model'/>
<Item key='formExportPresetModeData.wirelessMicrophoneRecommendedVolumeCannotBeZero' value='The recommended volume of a wireless microphone cannot be 0!'/>
<Item key='formExportPresetModeData.selectAtLeastOneModeFile' value='Select at least one mode file and mode name!'/>
<Item key='formExportPresetModeData.modeFileNotExist' value='The mode file {0} does not exist!'/>
<Item key='formExportPresetModeData.askForOverwriteFile' value='This mode file already exists. Overwrite it?'/>
<Item key='formExportPresetModeData.exportPresetModeDataSuccessfully' value='Exported the preset mode file {0}'/>
<Item key='formExportPresetModeData.failedToExportPresetModeData' value='Failed to export the preset mode file {0}!'/>
<Item key='formCommSettings' value='Comm Settings'/>
<Item key='formCommSettings.autoConnection' value='Connect automatically at start'/>
<Item key='formCommSettings.commMethod' value='Connection Method'/>
<Item key='formCommSettings.selectOneMethodAtLeast' value='Select at least one connection method!'/>
<Item key='formCommSettings.commRetransmission' value='Retransmissions'/>
<Item key='formCommSettings.defaultSerialPort' value='Default RS232 Port'/>
<Item key='formCommSettings.serialPortManualMode' value='RS232 Port Manual Mode'/>
<Item key='formCommSettings.on' value='On'/>
<Item key='formCommSettings.off' value='Off'/>
<Item key='formCommSettings.autoMode' value='Auto'/>
<Item key='formCommSettings.manualMode' value='Manual'/>
<Item key='formCommSettings.ipAddress' value='IP Address'/>
<Item key='formCommSettings.port' value='Port'/>
<Item key='formCommSettings.restoreToDefault' value='Restore Defaults'/>
<Item key='formCommSettings.close' value='Close'/>
<Item key='formPreferences' value='Preferences'/>
<Item key='formPreferences.deviceModelWhenStarts' value='Device model at start'/>
<Item key='formPreferences.useLastConnectedDeviceModel' value='Last connected device model'/>
<Item key='formAbout' value='About'/>
<Item key='rta.FailedToStartCapturingAudio' value='Failed to start capturing audio: {0}'/>
<Item key='rta.FailedToStartAudioOut' value='Failed to start the audio output: {0}'/>
<Item key='formRTAOptions' value='RTA Options'/>
<Item key='formRTAOptions.spectrum' value='Spectrum'/>
<Item key='formRTAOptions.transferFunction' value='Transfer Function'/>
<Item key='formRTAOptions.audioIO' value='Audio I/O'/>
<Item key='formRTAOptions.audioInDevice' value='Audio Input Device'/>
<Item key='formRTAOptions.sampleRate' value='Sample Rate'/>
<Item key='formRTAOptions.sampleBitDepth' value='Bit Depth'/>
<Item key='formRTAOptions.audioOutDevice' value='Audio Output Device'/>
<Item key='formRTAOptions.rtaParams' value='RTA Parameters'/>
<Item key='formRTAOptions.fftSize' value='FFT Size'/>
<Item key='formRTAOptions.windowFunction' value='Window'/>
<Item key='formRTAOptions.average' value='Averaging'/>
<Item key='formRTAOptions.smooth' value='Smoothing'/>
<Item key='formRTAOptions.scale' value='Scale'/>
<Item key='formRTAOptions.spectrumGraph' value='Spectrum Graph'/>
<Item key='formRTAOptions.doubleCh' value='Left and Right'/>
<Item key='formRTAOptions.leftCh' value='Left'/>
<Item key='formRTAOptions.rightCh' value='Right'/>
<Item key='formRTAOptions.ampOffset' value='Magnitude Offset'/>
<Item key='formRTAOptions.freqRespGraph' value='Frequency Response'/>
<Item key='formRTAOptions.ampAndPhaseResp' value='Magnitude and Phase'/>
<Item key='formRTAOptions.ampResp' value='Magnitude'/>
<Item key='formRTAOptions.phaseResp' value='Phase'/>
<Item key='formRTAOptions.signalLevel' value='Signal Level'/>
<Item key='formRTAOptions.signalLeftCh' value='Left (measurement)'/>
<Item key='formRTAOptions.signalRightCh' value='Right (reference)'/>
<Item key='formRTAOptions.delay' value='Delay'/>
<Item key='formRTAOptions.measDelay' value='Measure Delay'/>
<Item key='formRTAOptions.measDelayResult' value='Result'/>
<Item key='formRTAOptions.applyMeasResult' value='Apply'/>
<Item key='formRTAOptions.declineMeasResult' value='Decline'/>
<Item key='formRTAOptions.signalGenerator' value='Signal Generator'/>
<Item key='formRTAOptions.signal' value='Signal'/>
<Item key='formRTAOptions.level' value='Level'/>
<Item key='formRTAOptions.sineFreq' value='Frequency'/>
<Item key='formRTAOptions.sine1Level' value='Level 1'/>
<Item key='formRTAOptions.sine1Freq' value='Frequency 1'/>
<Item key='formRTAOptions.sine2Level' value='Level 2'/>
<Item key='formRTAOptions.sine2Freq' value='Frequency 2'/>
<Item key='formRTAOptions.refTrace' value='Reference Trace'/>
<Item key='formRTAOptions.capture' value='Capture'/>
<Item key='formRTAOptions.delete' value='Delete'/>
<Item key='formRTAOptions.hannWindow' value='Hann'/>
<Item key='formRTAOptions.hammingWindow' value='Hamming'/>
<Item key='formRTAOptions.rectangleWindow' value='Rectangular'/>
<Item key='formRTAOptions.gaussianWindow' value='Gaussian'/>
<Item key='formRTAOptions.blackmanWindow' value='Blackman'/>
<Item key='formRTAOptions.blackmanHarrisWindow' value='Blackman-Harris'/>
<Item key='formRTAOptions.flatTopWindow' value='Flat Top'/>
<Item key='formRTAOptions.averageInf' value='Infinite'/>
<Item key='formRTAOptions.averageFast' value='Fast'/>
<Item key='formRTAOptions.averageSlow' value='Slow'/>
<Item key='formRTAOptions.smoothNone' value='None'/>
<Item key='formRTAOptions.smooth3Pt' value='3 points'/>
<Item key='formRTAOptions.smooth5Pt' value='5 points'/>
<Item key='formRTAOptions.smooth7Pt' value='7 points'/>
<Item key='formRTAOptions.smooth9Pt' value='9 points'/>
<Item key='formRTAOptions.pinkNoise' value='Pink Noise'/>
<Item key='formRTAOptions.pinkSweep' value='Pink Sweep'/>
<Item key='formRTAOptions.sine' value='Sine'/>
<Item key='formRTAOptions.dualSine' value='Dual Sine'/>
<Item key='formComm' value='Communication'/>
<Item key='formComm.connectAndLoadData' value='Connect and Load Data'/>
<Item key='formComm.uploadData' value='Upload Data'/>
<Item key='formComm.callModeData' value='Call Device Mode'/>
<Item key='formComm.deviceIsNotActivated' value='Device not activated'/>
<Item key='formComm.pleaseActivateTheDeviceFirst' value='The device is not activated. Please activate it first!'/>
<Item key='formComm.deviceIsLocked' value='Device locked'/>
<Item key='formComm.pleaseInputPasswordToUnlockSystem' value='The device is locked. Enter the {0}-digit password to unlock it'/>
<Item key='formComm.inputAdminPassword' value='Enter the {0}-digit admin password to unlock'/>
<Item key='formComm.inputPasswordError' value='Wrong password, please try again!'/>
<Item key='formComm.error' value='Error'/>
<Item key='formComm.password' value='Password'/>
<Item key='formComm.ok' value='OK'/>
<Item key='formComm.close' value='Close'/>
<Item key='formComm.disconnect' value='Disconnect'/>
<Item key='comm.noUSBHIDAvailable' value='No connected USB-HID device was found!'/>
<Item key='comm.noPortAvailable' value='No COM port is available!'/>
<Item key='comm.successful' value='Done'/>
<Item key='comm.failed' value='Failed!'/>
<Item key='comm.openPort' value='Opening {0} ...'/>
<Item key='comm.initUdpClient' value='Starting UDP (target IP: {0}, port: {1})'/>
<Item key='comm.initTcpClient' value='Starting TCP (target IP: {0}, port: {1})'/>
<Item key='comm.sendConnectionRequest' value='Sending the connection handshake...'/>
<Item key='comm.checkResponseSuccessful' value='Response OK.'/>
<Item key='comm.checkResponseFailed' value='Response check failed!'/>
<Item key='comm.loadDeviceInfo' value='Loading device info...'/>
<Item key='comm.loadXModuleData' value='Loading {0} module data...'/>
<Item key='comm.fiiOEQModule' value='EQ'/>
<Item key='comm.cyleLinExtendedModule' value='Extended Functions'/>
<Item key='comm.musicModule' value='Music'/>
<Item key='comm.micModule' value='Mic'/>
<Item key='comm.musicDeqModule' value='Music DEQ'/>
<Item key='comm.micDeqModule' value='Mic DEQ'/>
<Item key='comm.dEffectModule' value='Dynamic Effect'/>
<Item key='comm.echoModule' value='Echo'/>
<Item key='comm.reverbModule' value='Reverb'/>
<Item key='comm.mainOutputModule' value='Main Output'/>
<Item key='comm.aux1OutputModule' value='Aux Output 1'/>
<Item key='comm.aux2OutputModule' value='Aux Output 2'/>
<Item key='comm.surOutputModule' value='Rear Output'/>
<Item key='comm.loadSystemXData' value='Loading system {0} data...'/>
<Item key='comm.musicStartVolume' value='Music Start Volume'/>
<Item key='comm.musicMaxVolume' value='Music Max Volume'/>
<Item key='comm.micStartVolume' value='Mic Start Volume'/>
<Item key='comm.micMaxVolume' value='Mic Max Volume'/>
<Item key='comm.effectStartVolume' value='Effect Start Volume'/>
<Item key='comm.effectMaxVolume' value='Effect Max Volume'/>
<Item key='comm.musicVolume' value='Music Volume'/>
<Item key='comm.micVolume' value='Mic Volume'/>
<Item key='comm.effectVolume' value='Effect Volume'/>
<Item key='comm.timbre' value='Timbre'/>
<Item key='comm.musicMute' value='Music Mute'/>
<Item key='comm.micMute' value='Mic Mute'/>
<Item key='comm.effectMute' value='Effect Mute'/>
<Item key='comm.musicInputGain' value='Music Input Gain'/>
<Item key='comm.musicInputPort' value='Music Input Port'/>
<Item key='comm.systemPassword' value='System Password'/>
<Item key='comm.keyboardLockPassword' value='Keyboard Lock Password'/>
<Item key='comm.user' value='System Permission Flag'/>
<Item key='comm.isLockKeyboard' value='Auto Keyboard Lock Flag'/>
<Item key='comm.isEnableRomoteControl' value='Remote Control Enable Flag'/>
<Item key='comm.deviceModeSave' value='Device Mode (save)'/>
<Item key='comm.deviceModeCall' value='Device Mode (call)'/>
<Item key='comm.deviceId' value='Device ID'/>
<Item key='comm.deviceModel' value='Device Model ID'/>
<Item key='comm.prototypeModel' value='Device Prototype'/>
<Item key='comm.firmwareVersion' value='Firmware Version'/>
<Item key='comm.firmwareBuildNumbers' value='Firmware Build'/>
<Item key='comm.isEnableCustomDeviceInfo' value='Device Info Enable'/>
<Item key='comm.customDeviceInfoData' value='Device Info'/>
<Item key='comm.loadSystemModeXNameData' value='Loading the name of system mode {0}...'/>
<Item key='comm.loadSystemData' value='Loading system data...'/>
<Item key='comm.uploadXModuleData' value='Uploading {0} module data...'/>
<Item key='comm.uploadSystemXData' value='Uploading system {0} data...'/>
<Item key='comm.failedToLoadData' value='Connection failed!'/>
<Item key='comm.failedToUploadData' value='Failed to upload data!'/>
<Item key='comm.failedToCallModeData' value='Failed to call the device mode!'/>
<Item key='comm.updateDeviceModeIndexData' value='Updating the device mode (call) index...'/>
<Item key='comm.updateXModeData' value='Uploading {0} mode data...'/>
<Item key='comm.saveXDataToYMode' value='Saving {0} mode data to mode {1}...'/>
<Item key='comm.initializingUI' value='Initializing the interface...'/>
<Item key='comm.unknownDeviceModelIdentity' value='Unknown device model ID: {0}!'/>
<Item key='comm.unsupportedDeviceModelIdentity' value='Unsupported device model ID: {0}!'/>
<Item key='formControlTheOtherParty' value='Control the Other Party'/>
<Item key='formControlTheOtherParty.remoteId' value='Partner ID'/>
<Item key='formControlTheOtherParty.remoteVerificationCode' value='Partner Verification Code'/>
<Item key='formControlTheOtherParty.remoteControlConnect' value='Connect'/>
<Item key='formControlTheOtherParty.remoteControlConnecting' value='Connecting...'/>
<Item key='formControlTheOtherParty.disconnectRemoteControl' value='Disconnect'/>
<Item key='formControlTheOtherParty.disconnectingRemoteControl' value='Disconnecting...'/>
<Item key='formControlTheOtherParty.failedToConnectToRemoteClient' value='Failed to connect to the remote client {0}: {1}'/>
<Item key='formControlTheOtherParty.remoteControl' value='Remote Control'/>
<Item key='formControlTheOtherParty.idCodeError' value='Wrong ID!'/>
<Item key='formControlTheOtherParty.verificationCodeError' value='Wrong verification code!'/>
<Item key='formControlTheOtherParty.enterNonLocalIdCode' value='Enter an ID other than this computer&apos;s!'/>
<Item key='formControlledRemotely' value='Let the Other Party Control This Computer'/>
<Item key='formControlledRemotely.localId' value='Local ID'/>
<Item key='formControlledRemotely.localVerificationCode' value='Local Verification Code'/>
<Item key='formControlledRemotely.disconnectRemoteControl' value='Disconnect'/>
<Item key='formControlledRemotely.disconnectingRemoteControl' value='Disconnecting...'/>
<Item key='formControlledRemotely.allowToBeControlled' value='Allow remote control'/>
<Item key='formRCSettings' value='Settings'/>
<Item key='formRCSettings.serverIPAddress' value='Server IP Address'/>
<Item key='formRCSettings.serverPort' value='Port'/>
<Item key='formRCSettings.enterCorrentIP' value='Enter a valid IP address!'/>
<Item key='formRCSettings.enterCorrentPort' value='Enter a valid port number!'/>
<Item key='formRCSettings.restoreToDefault' value='Restore Defaults'/>
<Item key='formRCSettings.close' value='Close'/>
<Item key='panelNetworkConnectionStatus.notConnectedToTheServer' value='Not connected to the server'/>
<Item key='panelNetworkConnectionStatus.connectingToTheServer' value='Connecting to the server...'/>
<Item key='panelNetworkConnectionStatus.successfullyConnectedToTheServer' value='Connected to the server'/>
<Item key='panelNetworkConnectionStatus.failedToConnectToTheServer' value='Failed to connect to the server {0}!'/>
<Item key='panelNetworkConnectionStatus.disconnectFromTheServer' value='Disconnect from the Server'/>
<Item key='panelNetworkConnectionStatus.connectionToTheServerIsInterrupted' value='The connection to the server was interrupted!'/>
<Item key='panelNetworkConnectionStatus.reconnectToTheServer' value='Reconnect to the Server'/>
<Item key='remoteControl.connectResponse.unknown' value='Unknown reason'/>
<Item key='remoteControl.connectResponse.targetNotOnline' value='The remote computer is not online'/>
<Item key='remoteControl.connectResponse.verificationCodeError' value='Wrong verification code'/>
<Item key='remoteControl.connectResponse.notAllowedToBeControlled' value='The remote computer does not allow remote control'/>
<Item key='remoteControl.connectResponse.remoteClientBusy' value='The remote computer is busy...'/>
<Item key='remoteControl.remoteClientDisconnect' value='The remote client disconnected!'/>
<Item key='remoteControl.connectionIsInterrupted' value='The connection to the server was interrupted!'/>
<Item key='formEasyMode.importFromFile' value='Import Data from a Local File'/>
<Item key='formEasyMode.skip' value='Skip'/>
<Item key='formEasyMode.importData' value='Generate Data'/>
<Item key='formEasyMode.back' value='Back'/>
<Item key='formEasyMode.save' value='Save'/>
<Item key='formEasyMode.fileDataError' value='Wrong file data'/>
<Item key='formViewImportAudioSystem' value='Import Data'/>
<Item key='formViewImportAudioSystem.dataAdaptedToAudioSystem' value='The data fits this sound system:'/>
<Item key='formViewImportAudioSystem.audioSystem' value='Sound System'/>
<Item key='formViewImportAudioSystem.modes' value='Modes-'/>
<Item key='formViewImportAudioSystem.askForImportMode' value='This data set holds {0} modes: {1}. Clicking &quot;{2}&quot; writes them over the device&apos;s modes: {3}. Continue?'/>
<Item key='easyModeControlPanel.systemStatus' value='System Status'/>
<Item key='easyModeControlPanel.currentVolume' value='Current Volume'/>
<Item key='easyModeControlPanel.startVolume' value='Min Volume'/>
<Item key='easyModeControlPanel.limitVolume' value='Max Volume'/>
<Item key='easyModeControlPanel.mute' value='Mute'/>
<Item key='easyModeControlPanel.preset' value='Preset Modes'/>
<Item key='easyModeControlPanel.other' value='Other Modes'/>
<Item key='easyModeControlPanel.modex' value='Mode {0}'/>
<Item key='easyModeControlPanel.empty' value='(empty)'/>
</Content></Localization>";
    }
}

/*
 * Coordinates a real-time audio analyser. One shared instance builds the capture, buffering,
 * analysis, delay-measurement, display and playback objects, chains them through handlers, and
 * relays their results to the UI as EventBus notifications. Captured samples go from AudioIn into
 * AudioBuffer, which feeds AudioRTA and MeasDelay. AudioRTA output goes to Display, whose update
 * event becomes an UpdateRTADisplayArgs notification. Settings live in the static rtaParam and are
 * pushed into the components when RTA or output is turned on or a property setter runs. Output
 * samples come from a signal generator that is swapped and tuned under signalOutputLock while
 * AudioOut pulls samples through GetOutNextSamplesCallback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.DirectX.DirectSound;
using log4net;
using GARDENIA.Core;
using GARDENIA.RTA.Core;

namespace GARDENIA.RTA
{
    public class AudioAnalysis
    {
        #region Instance
        /// <summary>
        /// Lazily created by GetInstance. The instance holds no components until Init runs, so
        /// every member that touches a component field needs Init first.
        /// </summary>
        private static AudioAnalysis _instance;      
        /// <summary>
        /// Static settings shared by every caller. Init, the turn-on methods, the capture methods
        /// and the property setters all read or write it directly.
        /// </summary>
        public static AudioRTAParam rtaParam = new AudioRTAParam();
        public AudioIn _audioIn;
        public AudioBuffer _audioBuffer;
        public AudioRTA _audioRTA;
        public MeasDelay _measDelay;
        public Display _display;
        public AudioOut _audioOut;
        private EventBus _rtaEventBus;
        /// <summary>
        /// Guards signalGenerator, so replacing or retuning the generator never overlaps
        /// GetOutNextSamplesCallback reading it for playback.
        /// </summary>
        private object signalOutputLock = new object();
        /// <summary>
        /// Null while output is off, or after TurnOffAudioOut. GetOutNextSamplesCallback then
        /// returns null instead of samples.
        /// </summary>
        private SignalGenerator signalGenerator;
        public static AudioAnalysis GetInstance()
        {
            // The first call creates the instance and later calls return the same object.
            if (_instance == null)
            {
                _instance = new AudioAnalysis();
            }
            return _instance;
        }
        #endregion Instance

        #region Init
        /// <summary>
        /// Builds all components, seeds the delay line and display maps from rtaParam, starts the
        /// workers, and only then wires the handlers between them.
        /// </summary>
        public void Init(EventBus rtaEventBus)
        {
            _rtaEventBus = rtaEventBus;

            _audioIn = new AudioIn();
            _audioBuffer = new AudioBuffer();
            _audioRTA = new AudioRTA();
            _measDelay = new MeasDelay();
            _display = new Display();
            _audioOut = new AudioOut();

            // Sets the delay line's sample rate before Init configures it with that same rate and
            // the stored delay.
            _audioBuffer.delay.UpdateSr(rtaParam.sampleRate);
            _audioBuffer.delay.Init(rtaParam.sampleRate, rtaParam.delay);

            _display.spectrumMap = rtaParam.spMap;
            _display.freqRespMap = rtaParam.freqRespMap;
            // Reads the rtaMode property, which returns rtaParam.rtaMode, so the reference trace
            // starts in the saved analysis mode.
            _display.refTrace.rtaMode = this.rtaMode;

            // The workers are started before RegisterHandler links them, so data arriving in
            // between has no downstream handler attached yet.
            StartWrok();
            RegisterHandler();
        }

        /// <summary>
        /// Links the pipeline: input data goes to the buffer, the buffer goes to analysis, delay
        /// measurement and level/progress reporting, analysis goes to the display, and display
        /// updates go to the event bus. Playback pulls samples from GetOutNextSamplesCallback.
        /// </summary>
        void RegisterHandler()
        {
            // Register event
            _audioIn.RegisterAudioDataHandler(_audioBuffer.RecvAudioDataHandler);
            _audioBuffer.RegisterAudioBufferHandler(_audioRTA.AudioDataHandler);
            _audioBuffer.RegisterMeasDelayHandler(_measDelay.MeasDelayHandler);
            _audioBuffer.RegisterUpdateSignalLevelUIHandler(UpdateSignalLevelUIHandler);
            _audioBuffer.RegisterRecvMeasDelayDataProgressHandler(RecvMeasDelayDataProgressHandler);
            _audioRTA.RegisterOutputHandler(_display.RTADataHandler);
            _measDelay.RegisterMeasDelayCompletedHandler(MeasDelayCompletedHandler);
            _display.RegisterDisplayHandler(UpdateRTADisplayHandler);
            _audioOut.RegisterGetNextSamplesHandler(GetOutNextSamplesCallback);
        }

        /// <summary>
        /// Detaches every registration made by RegisterHandler, pair by pair, passing the same
        /// method groups so each removal matches its add.
        /// </summary>
        void RemoveHandler()
        {
            // Remove event
            _audioIn.RemoveAudioDataHandler(_audioBuffer.RecvAudioDataHandler);
            _audioBuffer.RemoveAudioBufferHandler(_audioRTA.AudioDataHandler);
            _audioBuffer.RemoveMeasDelayHandler(_measDelay.MeasDelayHandler);
            _audioBuffer.RemoveUpdateSignalLevelUIHandler(UpdateSignalLevelUIHandler);
            _audioBuffer.RemoveRecvMeasDelayDataProgressHandler(RecvMeasDelayDataProgressHandler);
            _audioRTA.RemoveOutputHandler(_display.RTADataHandler);
            _measDelay.RemoveMeasDelayCompletedHandler(MeasDelayCompletedHandler);
            _display.RemoveDisplayHandler(UpdateRTADisplayHandler);
            _audioOut.RemoveGetNextSamplesHandler(GetOutNextSamplesCallback);       
        }
        #endregion

        /// <summary>
        /// The level arrives as the event sender rather than in EventArgs. If the sender is not a
        /// SteroLevel, or no bus is set, the update is silently dropped.
        /// </summary>
        void UpdateSignalLevelUIHandler(object sender, EventArgs e)
        {
            SteroLevel level = sender as SteroLevel;
            if (level != null && rtaEventBus != null)
            {
                rtaEventBus.NotifyObeserver(new AudioInputLevelUpdatedArgs(level.leftCh, level.rightCh));           
            }
        }

        /// <summary>
        /// Forwards the delay-measurement capture progress carried by the sending buffer.
        /// Non-buffer senders are ignored.
        /// </summary>
        void RecvMeasDelayDataProgressHandler(object sender, EventArgs e)
        {
            MeasDelayAudioDataBuffer buf = sender as MeasDelayAudioDataBuffer;
            if (buf != null && rtaEventBus != null)
            {
                rtaEventBus.NotifyObeserver(new RecvMeasDelayDataProgressChangedArgs(buf.progress));
            }
        }

        /// <summary>
        /// Asks the buffer to start collecting samples for delay measurement. Progress and
        /// completion come back later through the two handlers registered in RegisterHandler.
        /// </summary>
        public void StartRecvDataToMeasDelay()
        {
            _audioBuffer.StartRecvDataToMeasDelay();        
        }

        void UpdateRTADisplayHandler(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        /// <summary>
        /// The measured delay is carried as the sender, so it must be a boxed short. Any other
        /// sender type makes the unboxing cast throw InvalidCastException.
        /// </summary>
        void MeasDelayCompletedHandler(object sender, EventArgs e)
        {
            short delay = (short)sender;
            if (rtaEventBus != null)
            {
                rtaEventBus.NotifyObeserver(new MeasDelayCompletedArgs(delay));           
            }


        }
        
        /// <summary>
        /// Publishes a repaint request only; the actual drawing happens when the UI calls
        /// PaintRTAMap.
        /// </summary>
        public void UpdateDisplay()
        {
            if (_rtaEventBus != null)
            {
                _rtaEventBus.NotifyObeserver(new UpdateRTADisplayArgs());
            }
        }
      
        /// <summary>
        /// Clips to the EQ area so analysis data cannot paint outside it. The clip is reset first
        /// so the cursor readout can draw in topRect, which lies outside that area.
        /// </summary>
        public void PaintRTAMap(Graphics g)
        {
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
            EQGraphicHelper layout = EQGraphicHelper.GetCurrInstance();
            g.SetClip(layout.eqRect);  
            _display.DrawData(g);
            g.ResetClip();

            _display.DrawCursorData(g,layout.topRect); 
        }

        /// <summary>
        /// Starts the components downstream first (display, then delay measurement, analysis and
        /// buffer) and the input and output devices last.
        /// </summary>
        public void StartWrok()
        {
            _display.Start();
            _measDelay.Start();
            _audioRTA.Start(); 
            _audioBuffer.Start();
            _audioIn.Start();
            _audioOut.Start();                     
        }      
 
        /// <summary>
        /// Every step is null-checked, so this can run before Init or after a partial setup.
        /// Capture and playback stop first so no new samples enter. Then each worker is suspended
        /// and stopped, and finally the reference trace is saved.
        /// </summary>
        public void StopWrok() 
        {
            if (_audioIn != null)
                _audioIn.StopCapture();

            if (_audioOut != null)
                _audioOut.StopPlayback();

            if (_audioIn != null)
                _audioIn.SuspendRun();

            if (_audioBuffer != null)
                _audioBuffer.SuspendRun();

            if (_measDelay != null)
                _measDelay.SuspendRun();

            if (_audioRTA != null)
                _audioRTA.SuspendRun();

            if (_display != null)
                _display.SuspendRun();

            if (_audioOut != null)
                _audioOut.SuspendRun();

            if (_display != null)
                _display.Stop();

            if (_audioRTA != null)
                _audioRTA.Stop();

            if (_measDelay != null)
                _measDelay.Stop();

            if (_audioBuffer != null)
                _audioBuffer.Stop();

            if (_audioOut != null)
                _audioOut.Stop(); 

            if (_audioIn != null)
                _audioIn.Stop();



            if (_display != null)
                _display.SaveRefTrace();
        }

        /// <summary>
        /// Already on reports success and no input device reports failure. The device is matched
        /// by exact name; an empty name or no match falls back to the first device.
        /// </summary>
        public void TurnOnRTA()
        {                        
            // Reports success without touching the device when RTA is already on, so a repeated
            // request publishes exactly one completion.
            if (!this.rtaIsON)
            {
                List<AudioDevice> devices = new List<AudioDevice>(AudioIn.Devices);

                if (devices.Count > 0)
                {
                    string name = rtaParam.inputDeviceDescription;
                    int idx = 0;
                    if (!String.IsNullOrEmpty(name))
                    {                      
                        // Example: with devices "A" and "B" and the name "B", idx becomes 1. With
                        // the name "C", FindIndex returns -1 and the check below resets it to 0.
                        idx = devices.FindIndex(delegate(AudioDevice device) 
                        {
                            if (device.Name == name)
                            {
                                return true;
                            }
                            return false;
                        });

                        if (idx < 0)
                            idx = 0;
                    }
                  
                    CaptureFormat format = new CaptureFormat(rtaParam.sampleRate, rtaParam.sampleBitDepth);
              
                    // Pushes mode, sample rate and FFT size into all three contexts before capture
                    // starts, so the first captured block is analysed with current settings.
                    UpdateRTAContext();

                    ResumeAudioIn(devices[idx], format); 
                }
                else
                {
                    // This uses _rtaEventBus directly, so Init must have run with a non-null bus.
                    _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnRTA, new OperateResult(false, "no audio input device")));
                }
            }
            else
            {
                _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnRTA, new OperateResult(true, "")));
            }
        }

        /// <summary>
        /// Clears the on flag and stops capture, then requests a repaint so the display reflects
        /// the stopped state. Success is always reported.
        /// </summary>
        public void TurnOffRTA()
        {
            SuspendRTA();
            UpdateDisplay();
            _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOffRTA, new OperateResult(true, "")));
        }

        /// <summary>
        /// Mirrors TurnOnRTA for the output side, including the exact-name match with fallback to
        /// the first device, and reports success without restarting when playback is not Stopped.
        /// </summary>
        public void TurnOnAudioOut()
        {
            if (!this.audioOutIsON)
            {
                List<AudioDevice> devices = new List<AudioDevice>(AudioOut.Devices);

                if (devices.Count > 0)
                {
                    string name = rtaParam.outputDeviceDescription;
                    int idx = 0;
                    if (!String.IsNullOrEmpty(name))
                    {
                        idx = devices.FindIndex(delegate(AudioDevice device)
                        {
                            if (device.Name == name)
                            {
                                return true;
                            }
                            return false;
                        });

                        if (idx < 0)
                            idx = 0;
                    }

                    // The generator is created before playback starts, so the first sample request
                    // from AudioOut already finds one.
                    InitSignalGenerator();
                    ResumeAudioOut(devices[idx], rtaParam.sampleRate);
                }
                else
                {
                    _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnOutput, new OperateResult(false, "no audio output device")));
                }
            }
            else
            {
                _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnOutput, new OperateResult(true, "")));
            }
        }

        /// <summary>
        /// Playback stops before the generator is dropped; after that any late sample request
        /// receives null.
        /// </summary>
        public void TurnOffAudioOut()
        {
            SuspendAudioOut();
            ResetSignalGenerator();
            _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOffOutput, new OperateResult(true, "")));
        }

        /// <summary>
        /// The on flag is set only after StartCapture returns. A thrown exception leaves RTA off
        /// and reports its message as the failure text. If rta_is_on is already set, nothing is
        /// published.
        /// </summary>
        void ResumeAudioIn(AudioDevice device, CaptureFormat format) 
        {
            if (!_display.rta_is_on)
            {
                try
                {
                    _audioIn.StartCapture(device, format);
                    _display.rta_is_on = true;
                    _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnRTA, new OperateResult(true, "")));
                }
                catch (Exception e)
                {            
                    _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnRTA, new OperateResult(false, e.Message)));
                }    
            }       
        }

        /// <summary>
        /// Clears the flag before stopping capture so rtaIsON and displayIsOn read false at once.
        /// Resetting the buffer clears data held from the previous run.
        /// </summary>
        void SuspendRTA()
        {
            _display.rta_is_on = false;
            _audioIn.StopCapture();         
            _audioBuffer.Reset();   
        }

        /// <summary>
        /// Publishes success once StartPlay returns, or failure with the exception message. When
        /// playback is not Stopped, it does nothing and publishes nothing.
        /// </summary>
        void ResumeAudioOut(AudioDevice device, int sr) 
        {
            if (!audioOutIsON)
            {
                try
                {
                    _audioOut.StartPlay(device, sr);
                    _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnOutput, new OperateResult(true, "")));
                }
                catch (Exception e)
                {
                    _rtaEventBus.NotifyObeserver(new RTAOperateCompletedArgs(RTAOperate.TurnOnOutput, new OperateResult(false, e.Message)));
                }
            }       
        }      

        void SuspendAudioOut() 
        {
            _audioOut.StopPlayback();
        }

        /// <summary>
        /// WaitOne(128) returns after at most 128 ms even if the worker never signals idle, and the
        /// result is ignored. The method therefore returns within about 384 ms whether or not the
        /// workers reached idle.
        /// </summary>
        public void SuspendAudioBuffer()
        {
            isSuspend = true;

            _display.idleEvent.WaitOne(128);
            _audioRTA.idleEvent.WaitOne(128);
 
            _display.idleEvent.WaitOne(128);

        }

        /// <summary>
        /// Only clears the flag. Nothing here waits for the workers to pick up again.
        /// </summary>
        public void ResumeAudioBuffer() 
        {
            isSuspend = false;

        }

        /// <summary>
        /// The buffer context is the source of truth: it is updated from rtaParam, then the
        /// analysis and display contexts copy it so all three agree.
        /// </summary>
        public void UpdateRTAContext()
        {
           _audioBuffer.rtaContext.Update(rtaParam.rtaMode, rtaParam.sr, rtaParam.rtaFftSize);
           _audioRTA.rtaContext.CopyFrom(_audioBuffer.rtaContext);
           _display.rtaContext.CopyFrom(_audioBuffer.rtaContext);
        }

        /// <summary>
        /// Each wait gives up after 100 ms, so the call is bounded at about 300 ms and does not
        /// report whether idle was reached.
        /// </summary>
        public void WaitIdle()
        {
            _display.idleEvent.WaitOne(100);
            _audioRTA.idleEvent.WaitOne(100);
 
            _audioIn.idleEvent.WaitOne(100);
        }

        public Delay delay 
        {
            get
            {
                return _audioBuffer.delay;
            }
        }

        /// <summary>
        /// Stored on the buffer, not here. Reading or writing before Init throws
        /// NullReferenceException because _audioBuffer is still null.
        /// </summary>
        public bool isSuspend 
        {
            get 
            {
                return _audioBuffer.isSuspend;
            }
            set 
            {
                _audioBuffer.isSuspend = value;
            }
        }

        public bool isPaused 
        {
            get 
            {
                return _audioBuffer.isPaused;
            }
            set 
            {
                _audioBuffer.isPaused = value;
            }
        }

        public bool rtaIsON
        {
            get
            {
                return _display != null && _display.rta_is_on;
            }
        }

        /// <summary>
        /// Any playback state other than Stopped counts as on.
        /// </summary>
        public bool audioOutIsON
        {
            get
            {
                return _audioOut != null && _audioOut.PlaybackState != PlaybackState.Stopped;
            }
        }

        private bool isShowRefTrace
        {
            get
            {
                return _display != null && _display.refTrace != null && _display.refTrace.isShowRefTrace;  
            }
        }

        /// <summary>
        /// The display is considered active if live analysis runs or a reference trace is shown, so
        /// stored traces can be drawn with RTA off.
        /// </summary>
        public bool displayIsOn
        {
            get
            {
                return (this.rtaIsON || this.isShowRefTrace);
            }
        }

        /// <summary>
        /// The setter keeps rtaParam and the reference trace in the same mode. The display's own
        /// rtaContext changes only on the next UpdateRTAContext.
        /// </summary>
        public RTAMode rtaMode
        {
            get
            {
                return rtaParam.rtaMode;
            }
            set
            {
                rtaParam.rtaMode = value;
                _display.refTrace.rtaMode = value;
            }
        }

        /// <summary>
        /// Writes both the stored setting and the display copy, so the next draw uses the new map.
        /// </summary>
        public SpectrumMap spectrumMap 
        {
            get
            {
                return rtaParam.spMap;
            }
            set 
            {
                rtaParam.spMap = value;
                _display.spectrumMap = value;
            }
        }

        public FreqRespMap freqRespMap
        {
            get 
            {
                return rtaParam.freqRespMap;
            }
            set 
            {
                rtaParam.freqRespMap = value;
                _display.freqRespMap = value;
            }
        }
    
        public ReferenceTrace refTrace 
        {
            get 
            {
                return _display.refTrace;
            }
        }

        /// <summary>
        /// A shown reference trace takes precedence and also flags its groups for recomputation.
        /// Otherwise one frame is redrawn only while RTA is on. With neither, nothing happens.
        /// </summary>
        public void UpdateDisplaySize()
        {
            if (refTrace.isShowRefTrace)
            {
                UpdateRefTraceDisplay();
            }
            else if (rtaIsON)
            {
                RunOnceDisplay();
            }
        }

        /// <summary>
        /// Flags must be set before RunOnceDisplay so that frame rebuilds the reference traces for
        /// the new size.
        /// </summary>
        public void UpdateRefTraceDisplay() 
        {
            SetUpdateRefTrace();
            RunOnceDisplay();
        }

        /// <summary>
        /// Only the right edge is clamped. Example: with eqRect.Right at 800, a mouse X of 950
        /// places the cursor at 800. The Y argument is passed as -1.
        /// </summary>
        public void MouseMove(Point location)
        {
            EQGraphicHelper graphicHelper = EQGraphicHelper.GetCurrInstance();
            if (location.X > graphicHelper.eqRect.Right)
            {
                location.X = graphicHelper.eqRect.Right;
            }
            _display.currCross.Update(true, location.X, -1);

            // When isPaused is set, calls DisplayOutput directly so the moved cursor is drawn
            // without waiting for new data.
            if (isPaused)
            {
                _display.DisplayOutput();
            }
        }

        /// <summary>
        /// Hides the cursor by passing false with -1 coordinates; no redraw is requested here.
        /// </summary>
        public void MouseLeave() 
        {
            _display.currCross.Update(false, -1, -1);
        }
    
        public void RunOnceDisplay()
        {
            _display.RunOnce();  
        }

        /// <summary>
        /// Marks for recomputation only groups that are visible and whose current trace is valid.
        /// Flags already set on other groups are left unchanged.
        /// </summary>
        public void SetUpdateRefTrace() 
        {
            foreach (RefTraceGroupNum gn in RefTraceBase.all_group) 
            {
                if (this.refTrace.GetGroup(gn).isShow && this.refTrace.GetGroup(gn).GetCurrTrace().isValid)
                {
                    this.refTrace.GetGroup(gn).isNeedtoUpdate = true;
            
                }
            }
        }

        /// <summary>
        /// Runs under the group's data_lock so drawing never sees a half-written trace. A Log
        /// scale stores the point list; any other scale stores octave bands.
        /// </summary>
        public void CaptureSpectrum(RefTraceGroupNum gn, AudioChannel chan)
        {
            // Nothing to capture before the first analysed frame.
            if (_display.signalAmp == null)
                return;
            // The group is taken outside the lock because its data_lock is the lock object.
            SpectrumGroupTrace traceGroup = this.refTrace.GetSpectrumGroup(gn);
            lock (traceGroup.data_lock) 
            {
                SpectrumInfo spInfo = (SpectrumInfo)traceGroup.GetCurrTrace();

                // Any channel other than LeftCh takes the right-channel data.
                if (chan == AudioChannel.LeftCh)
                    spInfo.amp = Utils.Utility.CopyArray(_display.signalAmp.left);
                else
                    spInfo.amp = Utils.Utility.CopyArray(_display.signalAmp.right);

                spInfo.chan = chan;

                // Stores the current analysis settings with the trace so it can be redrawn later
                // under the conditions it was captured with.
                spInfo.UpdateFromAudioParam(rtaParam);

                // Records the delay in effect at capture time alongside the spectrum.
                spInfo.delay_time = _audioBuffer.delay.delayTime;

                if (chan == AudioChannel.LeftCh)
                {
                    if (rtaParam.spScale == SpectrumScale.Log)
                    {
                        // Assigns the display's point-list field itself, while the octave-band
                        // branch stores the result of CopyRectArray.
                        traceGroup.pointList = _display._spectrumLeftChPoint;
                    }
                    else
                    {
                        traceGroup.octaveBands = Utils.Utility.CopyRectArray(_display.leftOctaveBands);                
                    }
                }
                else
                {
                    if (rtaParam.spScale == SpectrumScale.Log)
                    {
                        traceGroup.pointList = _display._spectrumRightChPoint;
                    }
                    else
                    {
                        traceGroup.octaveBands = Utils.Utility.CopyRectArray(_display.rightOctaveBands);
                    }
                }
            }
        }

        /// <summary>
        /// Captures whichever response the display currently shows: FPPO magnitude and phase, or
        /// plain amplitude and phase. It returns early when that response does not exist yet.
        /// </summary>
        public void CaptureTransfer(RefTraceGroupNum gn)
        {
            if (_display.isFPPO ? _display.fppoFreqResp == null : _display.freqResp == null)
                return;
            TransferGroupTrace traceGroup = this.refTrace.GetTransferGroup(gn);

            // Same locking as CaptureSpectrum: the whole trace update happens under the group's
            // data_lock.
            lock (traceGroup.data_lock)
            {
                TransferInfo transfer = (TransferInfo)traceGroup.GetCurrTrace();

                transfer.isFPPO = _display.isFPPO;
                if (transfer.isFPPO)
                {
                    // Sized from the source frequency list. Example: a response of length 512
                    // copies 512 magnitudes and 512 phases into the new arrays.
                    transfer.fppoFreqResp = new FPPO.FreqResp(_display.fppoFreqResp.freqs);
                    Array.Copy(_display.fppoFreqResp.magnitudes, transfer.fppoFreqResp.magnitudes, _display.fppoFreqResp.length);
                    Array.Copy(_display.fppoFreqResp.phases, transfer.fppoFreqResp.phases, _display.fppoFreqResp.length);                             
                }
                else
                {
                    // Allocated with the source length, so the copies below fill exactly the
                    // arrays they target.
                    transfer.transfer = new FrequencyResponse(_display.freqResp.length);
                    Array.Copy(_display.freqResp.amp, transfer.transfer.amp, _display.freqResp.length);
                    Array.Copy(_display.freqResp.phase, transfer.transfer.phase, _display.freqResp.length);
                }

                transfer.UpdateFromAudioParam(rtaParam);

                transfer.delay_time = _audioBuffer.delay.delayTime;

                // The point lists are assigned from the display's fields in both branches, not
                // rebuilt from the copied data.
                traceGroup.magPointList = _display._transfer_mag_Point;

                traceGroup.phasePointList = _display._transfer_phase_Point;
            }
        }

        /// <summary>
        /// The current analysis mode decides which kind of trace is erased for the group.
        /// </summary>
        public void EraseTrace(RefTraceGroupNum gn) 
        {
             if (this.rtaMode == RTAMode.Spectrum)
                   _display.EraseSpectrumTrace(gn);
             else
                   _display.EraseTransferTrace(gn);
        }

        public EventBus rtaEventBus
        {
            get
            {
                return _rtaEventBus;
            }
        }

        /// <summary>
        /// Builds a generator of the type and settings currently in rtaParam, replacing any
        /// previous one under the lock.
        /// </summary>
        private void InitSignalGenerator()
        {
            lock (signalOutputLock)
            {
                 signalGenerator = rtaParam.CreateSignalGenerator();
            }
        }

        private void ResetSignalGenerator()
        {
            lock (signalOutputLock)
            {
                signalGenerator = null;
            }
        }

        /// <summary>
        /// Rebuilds only while output is on. When off, TurnOnAudioOut builds the generator at
        /// start.
        /// </summary>
        public void OutputSignalTypeChangedCallback()
        {
            if (audioOutIsON)
            {
                InitSignalGenerator();
            }
        }

        /// <summary>
        /// Rebuilds only for the two sine types; other signal types keep their generator. This runs
        /// whether or not output is on.
        /// </summary>
        public void SampleRateChangedCallback()
        {
            if (rtaParam.outputSignalType == OutputSignalType.Sine
                || rtaParam.outputSignalType == OutputSignalType.DualSine)
            {
                lock (signalOutputLock)
                {
                    signalGenerator = rtaParam.CreateSignalGenerator();
                }
            }
        }

        /// <summary>
        /// Runs when AudioOut asks for more data through the handler registered in RegisterHandler.
        /// It returns null when no generator is set.
        /// </summary>
        public byte[] GetOutNextSamplesCallback(int length)
        {
            byte[] samples = null;
            lock (signalOutputLock)
            {
                if (signalGenerator != null)
                {
                    samples = signalGenerator.GetStereoSignal(length);
                }
            }
            return samples;
        }

        /// <summary>
        /// Retunes only a running pink-noise generator. Other generator types, or output off,
        /// ignore the change.
        /// </summary>
        public void OutputPinkNoiseLevelChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.PinkNoise)
                {
                    ((signalGenerator as PinkNoiseGenerator)).levelIndB = rtaParam.pinkNoiseLevel.level;
                }
            }
        }

        /// <summary>
        /// Applies the new level only when the running generator is a pink sweep; otherwise nothing
        /// changes.
        /// </summary>
        public void OutputPinkSweepLevelChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.PinkSweep)
                {
                    ((signalGenerator as PinkSweepGenerator)).levelIndB = rtaParam.pinkSweepLevel.level;
                }
            }
        }

        /// <summary>
        /// Changes the running sine generator's level in place instead of rebuilding it.
        /// </summary>
        public void OutputSineLevelChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.Sine)
                {
                    ((signalGenerator as SineGenerator)).levelIndB = rtaParam.sineLevel.level;
                }
            }
        }

        /// <summary>
        /// Changes the running sine generator's frequency in place. Other signal types ignore the
        /// change.
        /// </summary>
        public void OutputSineFreqChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.Sine)
                {
                    ((signalGenerator as SineGenerator)).freq = rtaParam.sineFreq.freq;
                }
            }
        }

        /// <summary>
        /// Applies only to a running dual-sine generator and changes the first tone's level.
        /// </summary>
        public void OutputDualSine1LevelChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.DualSine)
                {
                    ((signalGenerator as DualSineGenerator)).sine1LevelIndB = rtaParam.dualSine1Level.level;
                }
            }
        }

        /// <summary>
        /// Applies only to a running dual-sine generator and changes the first tone's frequency.
        /// </summary>
        public void OutputDualSine1FreqChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.DualSine)
                {
                    ((signalGenerator as DualSineGenerator)).sine1freq = rtaParam.dualSine1Freq.freq;
                }
            }
        }

        /// <summary>
        /// Applies only to a running dual-sine generator and changes the second tone's level.
        /// </summary>
        public void OutputDualSine2LevelChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.DualSine)
                {
                    ((signalGenerator as DualSineGenerator)).sine2LevelIndB = rtaParam.dualSine2Level.level;
                }
            }
        }

        /// <summary>
        /// Applies only to a running dual-sine generator and changes the second tone's frequency.
        /// </summary>
        public void OutputDualSine2FreqChangedCallback()
        {
            lock (signalOutputLock)      
            {
                if (audioOutIsON && signalGenerator != null && signalGenerator.type == OutputSignalType.DualSine)
                {
                    ((signalGenerator as DualSineGenerator)).sine2freq = rtaParam.dualSine2Freq.freq;
                }
            }
        }
    }
}

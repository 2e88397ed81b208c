/*
 * Holds the shared geometry and cached images of the KX level and limiter meters, plus the scale
 * limits and timings that KXMonitor uses to build PeakValueHolder instances. Images are created
 * through LevelMeterImageFactory on first request and then handed to every panel that asks, with
 * tick images cached per maxLevel. The two level tick getters share one LevelMeterTicksModel. Each
 * sets that model's style and tick list just before its factory call.
 */
using System.Collections.Generic;
using System.Drawing;
using GARDENIA.UI.Controls;

namespace GARDENIA.UI.KX
{
    using GARDENIA.Common;
    using GARDENIA.UI.LevelMeter;

    public class KXLevelMeterImageProvider
    {
        /// <summary>
        /// 48 lights at a pitch of 7 + 1 = 8 pixels give a 384-pixel column, matching the 48 of
        /// KXMonitor.LevelRange and the tickCount of the level tick models.
        /// </summary>
        public static LevelMeterLEDLightImageModel levelMeterLEDLightImageModel = new LevelMeterLEDLightImageModel
        {
            lightWidth = 16,
            lightCount = 48,
            lightHeight = 7,
            lightSpacing = 1,
            firstLightYOffset = 0
        };

        /// <summary>
        /// 12 lights, matching the 0 to 12 range of the dynamic value holder and the limiter tick
        /// model.
        /// </summary>
        public static LevelMeterLEDLightImageModel limiterLEDLightImageModel = new LevelMeterLEDLightImageModel
        {
            lightWidth = 16,
            lightCount = 12,
            lightHeight = 7,
            lightSpacing = 1,
            firstLightYOffset = 0
        };

        /// <summary>
        /// Keyed by maxLevel, each list runs from maxLevel - 48 up to maxLevel. For example, 14
        /// gives -34 to 14 and 21 gives -27 to 21, so each scale spans the 48 dB level range.
        /// </summary>
        public readonly static Dictionary<int, int[]> levelTicksMap = new Dictionary<int, int[]>{
                { 14, new int[]{ -34, -30, -24, -18, -12, -6, 0, 6, 14 } },
                { 17, new int[]{ -31, -24, -18, -12, -6, 0, 6, 12, 17 } },
                { 21, new int[]{ -27, -24, -18, -12, -6, 0, 6, 12, 18, 21 } }
        };

        /// <summary>
        /// Mutated by GetLevelMeterLeftTicks and GetLevelMeterRightTicks. Its tickSpacing of 8
        /// equals the LED pitch, so ticks line up with lights.
        /// </summary>
        public readonly static LevelMeterTicksModel _levelMeterTicksModel = new LevelMeterTicksModel
        {
            width = 40,
            tickSpacing = 8,
            firstTickOffset = 5,
            smallTickWidth = 4,
            largeTickWidth = 8
        };

        public static DynamicMeterTicksModel levelMeterLeftTicksModel = new DynamicMeterTicksModel
        {
            tickStyle = LevelMeterTickStyle.Left,
            width = 30,
            maxLevel = 0,
            tickCount = 48,
            largeTickStep = 6,
            tickSpacing = 8,
            firstTickOffset = 5,
            smallTickWidth = 4,
            largeTickWidth = 8
        };

        public static DynamicMeterTicksModel levelMeterRightTicksModel = new DynamicMeterTicksModel
        {
            tickStyle = LevelMeterTickStyle.Right,
            width = 30,
            maxLevel = 0,
            tickCount = 48,
            largeTickStep = 6,
            tickSpacing = 8,
            firstTickOffset = 5,
            smallTickWidth = 4,
            largeTickWidth = 8
        };

        public static DynamicMeterTicksModel limiterMeterRightTicksModel = new DynamicMeterTicksModel
        {
            tickStyle = LevelMeterTickStyle.Right,
            width = 30,
            maxLevel = 12,
            tickCount = 12,
            largeTickStep = 6,
            tickSpacing = 8,
            firstTickOffset = 5,
            smallTickWidth = 4,
            largeTickWidth = 8
        };

        /// <summary>
        /// Null until first requested; after that the same Image is returned to every caller.
        /// </summary>
        private static Image _levelMeterBackground = null;
        private static Image _levelMeterForeground = null;
        private static Dictionary<int, Image> _levelMeterLeftTicksMap = new Dictionary<int, Image>();
        private static Dictionary<int, Image> _levelMeterRightTicksMap = new Dictionary<int, Image>();

        private static Image _limiterMeterBackground = null;
        private static Image _limiterMeterForeground = null;
        private static Image _limiterMeterRightTicks = null;

        /// <summary>
        /// Tick images start their first tick 5 pixels down (firstTickOffset), so panels place a
        /// meter 5 pixels below its tick image to align ticks with LEDs.
        /// </summary>
        public const int YOffsetFromTickToLed = 5;
        public static Image GetLevelMeterBackground()
        {
            if (_levelMeterBackground == null)
            {
                _levelMeterBackground = LevelMeterImageFactory.CreateLevelMeterBackground(Color.Black, levelMeterLEDLightImageModel);
            }
            return _levelMeterBackground;
        }

        public static Image GetLevelMeterForeground()
        {
            if (_levelMeterForeground == null)
            {
                _levelMeterForeground = LevelMeterImageFactory.CreateLevelMeterForeground(levelMeterLEDLightImageModel);
            }
            return _levelMeterForeground;
        }

        /// <summary>
        /// A maxLevel with no entry in levelTicksMap, such as 20, is drawn with the list for 14 but
        /// cached under 20, so later calls for 20 return that image without rebuilding it.
        /// </summary>
        public static Image GetLevelMeterLeftTicks(int maxLevel = 14)
        {
            if (!_levelMeterLeftTicksMap.ContainsKey(maxLevel))
            {
                // Both style and tick list must be set right before the factory call, because the
                // right-hand getter writes to the same shared model.
                _levelMeterTicksModel.tickStyle = LevelMeterTickStyle.Left;
                _levelMeterTicksModel.tickList = levelTicksMap.ContainsKey(maxLevel) ? levelTicksMap[maxLevel] : levelTicksMap[14];
                _levelMeterLeftTicksMap[maxLevel] = LevelMeterImageFactory.CreateLevelMeterTicks(Color.White, _levelMeterTicksModel);
            }
            return _levelMeterLeftTicksMap[maxLevel];
        }

        public static Image GetLevelMeterRightTicks(int maxLevel = 14)
        {
            if (!_levelMeterRightTicksMap.ContainsKey(maxLevel))
            {
                _levelMeterTicksModel.tickStyle = LevelMeterTickStyle.Right;
                _levelMeterTicksModel.tickList = levelTicksMap.ContainsKey(maxLevel) ? levelTicksMap[maxLevel] : levelTicksMap[14];
                _levelMeterRightTicksMap[maxLevel] = LevelMeterImageFactory.CreateLevelMeterTicks(Color.White, _levelMeterTicksModel);
            }
            return _levelMeterRightTicksMap[maxLevel];
        }

        public static Image GetLimiterMeterBackground()
        {
            if (_limiterMeterBackground == null)
            {
                _limiterMeterBackground = LevelMeterImageFactory.CreateLevelMeterBackground(Color.Black, limiterLEDLightImageModel);
            }
            return _limiterMeterBackground;
        }

        public static Image GetLimiterMeterForeground()
        {
            if (_limiterMeterForeground == null)
            {
                _limiterMeterForeground = LevelMeterImageFactory.CreateLimiterMeterForeground(limiterLEDLightImageModel);
            }
            return _limiterMeterForeground;
        }

        public static Image GetLimiterMeterTicks()
        {
            if (_limiterMeterRightTicks == null)
            {
                _limiterMeterRightTicks = LevelMeterImageFactory.CreateLimiterMeterTicks(Color.White, limiterMeterRightTicksModel);
            }
            return _limiterMeterRightTicks;
        }
    }

    /// <summary>
    /// Scale limits and hold times for the meters, with factory methods that build PeakValueHolder
    /// instances from them.
    /// </summary>
    public class KXMonitor
    {
        public const int LevelRange = 48;
        public const int LevelUpperLimit = 0;
        /// <summary>
        /// Evaluates to -48, so levels run from -48 up to 0.
        /// </summary>
        public const int LevelLowerLimit = -LevelRange;

        public const int DynamicValueUpperLimit = 12;
        public const int DynamicValueLowerLimit = 0;
        public const int DynamicValueRange = 12;

        public const int LevelHoldTimeInMs = 256;
        /// <summary>
        /// The peak holder keeps a value three times as long as the level holder: 768 ms versus 256
        /// ms.
        /// </summary>
        public const int LevelPeakHoldTimeInMs = 768;
        public const int DynamicValueHoldTimeInMs = 32;

        public const int DynamicValueFallAcceleratedSpeed = 64;

        public static PeakValueHolder CreateLevelHolder()
        {
            return new PeakValueHolder(LevelLowerLimit, LevelUpperLimit, LevelHoldTimeInMs, LevelRange);
        }

        public static PeakValueHolder CreatePeakLevelHolder()
        {
            return new PeakValueHolder(LevelLowerLimit, LevelUpperLimit, LevelPeakHoldTimeInMs, LevelRange);
        }

        /// <summary>
        /// Order matters: index 0 is the level holder and index 1 the peak holder, which
        /// LinearLevelIndicator reads as current level and peak level.
        /// </summary>
        public static PeakValueHolder[] CreateLevelHolderPair()
        {
            return new PeakValueHolder[] 
            { 
                CreateLevelHolder(), 
                CreatePeakLevelHolder()
            };
        }

        public static PeakValueHolder CreateDynamicValueHolder()
        {
            // The fourth argument here is DynamicValueFallAcceleratedSpeed, whereas the level
            // holders pass LevelRange in that slot.
            return new PeakValueHolder(DynamicValueLowerLimit, DynamicValueUpperLimit, DynamicValueHoldTimeInMs,
                DynamicValueFallAcceleratedSpeed);
        }
    }
}

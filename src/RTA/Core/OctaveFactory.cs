namespace GARDENIA.RTA.Core
{
    public class OctaveFactory
    {
        /// <summary>
        /// Returns null for any scale without a band table, including Log.
        /// </summary>
        public static OctaveEntity CreateOctave(SpectrumScale scale)
        {
            switch (scale)
            {
                case SpectrumScale.Octave:
                    return new Octave1();
                case SpectrumScale.Octave3:
                    return new Octave3();
                case SpectrumScale.Octave6:
                    return new Octave6();
                case SpectrumScale.Octave12:
                    return new Octave12();
                case SpectrumScale.Octave24:
                    return new Octave24();
                default:
                    return null;
            }
        }
    }

    // 创建倍频程子对象
    public class Octave
    {
        public SpectrumScale _scale;       // 倍频程的等级
        public OctaveEntity _entity;   // 倍频程子对象

        /// <summary>
        /// Log keeps the previous _entity rather than clearing it, so _entity can hold a stale
        /// table while _scale is Log.
        /// </summary>
        public void UpdateScale(SpectrumScale sacle)
        {
            if (_scale != sacle)
            {
                _scale = sacle;

                if (_scale != SpectrumScale.Log)
                {
                    _entity = OctaveFactory.CreateOctave(_scale);
                }
            }
        }
    }
}

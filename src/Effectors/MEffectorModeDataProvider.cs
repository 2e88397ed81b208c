/*
 * Names a source of effector mode data and turns it into an EffectorModelBase through a supplied
 * MEffectorSeralizer. The factory provider deserializes an in-memory byte buffer and reports
 * isCustomData as false. The custom provider works from a file path and reports true. Both pass
 * false as the serializer's second argument.
 */
using GARDENIA.Common;

namespace GARDENIA.Effectors
{
    public abstract class MEffectorModeDataProvider
    {
        public string name { get; private set; }
        public MEffectorModeDataProvider(string name_)
        {
            name = name_;
        }
        /// <summary>
        /// 解析出Effector数据
        /// </summary>
        /// <returns></returns>
        public abstract EffectorModelBase Deseralize(MEffectorSeralizer effectorSeralizer);

        public abstract bool isCustomData { get; }
    }
    /// <summary>
    /// 工厂模式的的数据提供器
    /// </summary>
    public class MFactoryModeProvider : MEffectorModeDataProvider
    {
        private readonly byte[] buffer;
        public MFactoryModeProvider(string name_, byte[] buffer_)
            : base(name_)
        {
            // The caller's array is kept by reference, not copied, so later changes to it affect
            // what Deseralize reads.
            buffer = buffer_;
        }
        public override EffectorModelBase Deseralize(MEffectorSeralizer effectorSeralizer)
        {
            return effectorSeralizer.DeseralizeToCurrEffectorFromBuffer(buffer, false);
        }
        public override bool isCustomData
        {
            get { return false; }
        }
    }
    /// <summary>
    /// 自定义模式的数据提供器
    /// </summary>
    public class MCustomModeProvider : MEffectorModeDataProvider
    {
        public readonly string path;
        public MCustomModeProvider(string name_, string path_)
            : base(name_)
        {
            path = path_;
        }
        public override EffectorModelBase Deseralize(MEffectorSeralizer effectorSeralizer)
        {
            // Nothing is cached here; each call hands the path to the serializer again.
            return effectorSeralizer.DeseralizeToCurrEffectorFromFile(path, false);
        }

        public override bool isCustomData
        {
            get { return true; }
        }
    }
}

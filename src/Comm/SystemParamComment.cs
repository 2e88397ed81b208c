using System;

namespace GARDENIA.Comm
{
    /// <summary>
    /// 一个表示设备系统参数的注释类，一个SystemParamComment对象表示设备添加的一个新参数，如静音开关。
    /// </summary>
    public class SystemParamComment
    {
        /// <summary>
        /// 构造一个SystemParamComment对象。
        /// </summary>
        /// <param name="param_">系统参数的类型。</param>
        /// <param name="comment_">该参数的注释。</param>
        public SystemParamComment( SystemCommProtocol.SystemParamAddr param_, String comment_ )
        {
            // The comment is the label text shown for the parameter.
            param = param_;
            comment = comment_;
        }

        /// <summary>
        /// 获取参数的地址。
        /// </summary>
        public SystemCommProtocol.SystemParamAddr param;

        /// <summary>
        /// 获取参数的注释。
        /// </summary>
        public String comment;
    }

    /// <summary>
    /// 这是一个设备系统参数的值和其注释的封装类。例如，静音开关0...未静音, 1...已静音，静音意义的0和1即为注释。
    /// </summary>
    public class SystemParamCommentValue : SystemParamComment
    {
        /// <summary>
        /// Raw device value. The inherited comment says what this value means.
        /// </summary>
        public short value;


        /// <summary>
        /// 构造一个SystemParamCommentValue对象。
        /// </summary>
        /// <param name="param_"></param>
        /// <param name="comment_"></param>
        /// <param name="value_"></param>
        public SystemParamCommentValue( SystemCommProtocol.SystemParamAddr param_, String comment_, short value_ )
            : base( param_, comment_ )
        {
            value = value_;
        }
    }
}

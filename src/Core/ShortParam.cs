/*
 * A short parameter with an upper limit, tagged with a module index and an address, that notifies
 * listeners when its value changes. Setting v to a different value stores it through
 * Utils.ConstrainMax and raises dataChanged carrying the parameter itself, while initV stores
 * without notifying. Handlers come from the first constructor or from AddListener.
 */
using System;

namespace GARDENIA.Core
{
    public class ShortParam
    {
        //表示该参数来自哪个模块，类似RemoteControl，Lock，DAC
        public readonly byte moduleIndex;
        public readonly byte addr;
        private readonly short _max;
        protected short _value;

        public ShortParam(byte moduleIndex_, byte address, short max, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
        {
            this.moduleIndex = moduleIndex_;
            this.addr = address;
            this._max = max;
            this.dataChanged += dataChangedHandler;
        }

        /// <summary>
        /// This form stores value as given, without limiting it, and attaches no handler.
        /// </summary>
        public ShortParam(byte moduleIndex_, byte address, short max, short value)
        {
            this.moduleIndex = moduleIndex_;
            this.addr = address;
            this._max = max;
            this._value = value;
        }

        /// <summary>
        /// Module index and address stay 0.
        /// </summary>
        public ShortParam(short max)
        {
            this._max = max;
        }

        public short initV
        {
            set
            {
                _value = Utils.ConstrainMax(value, this._max);
            }
        }

        public short v
        {
            get
            {
                return _value;
            }

            set
            {
                // The comparison is made before Utils.ConstrainMax is applied.
                if (value != _value)
                {
                    _value = Utils.ConstrainMax(value, this._max);
                    UpdateParam();
                }
            }
        }

        /**
         * 更新参数，将该参数发送到设备端
         */
        public void UpdateParam()
        {
            // Can be called directly to resend the current value to listeners.
            if (dataChanged != null)
                dataChanged(this, new DataParamChangedArgs(this));
        }

        public short max
        {
            get { return _max; }
        }

        /**
         * 为该参数类对象添加事件通知对象
         */
        public void AddListener(EventHandler<DataParamChangedArgs> handler)
        {
            dataChanged += handler;
        }

        /**
         * 为该参数类对象移除事件通知对象
         */
        public void RemoveListener(EventHandler<DataParamChangedArgs> handler)
        {
            dataChanged -= handler;
        }

        /**
         * 参数变化通知事件
         */
        private event EventHandler<DataParamChangedArgs> dataChanged;
    }
}

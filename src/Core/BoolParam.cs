using System;

namespace GARDENIA.Core
{
    // A ShortParam limited to 0 and 1, read and written as a bool.
    public class BoolParam : ShortParam
    {
        public BoolParam(byte moduleIndex_, byte address, EventHandler<DataParamChangedArgs> dataChangedHandler = null)
            : base(moduleIndex_, address, 1, dataChangedHandler)
        {
        }

        public bool value
        {
            get { return DataConverter.Short2Bool(v); }
            set { v = DataConverter.Bool2Short(value); }
        }
    }
}

/*
 * Delegates that parse edit text into an index and give a label for an index, plus display-order,
 * operation-mode and page enums.
 */
namespace GARDENIA.UI
{
    public delegate short CalcIndexFromEditTextDelegate(string text);

    public enum DisplayOrder
    {
        BoxText,
        TextBox,
    }

    public delegate string GetLabelDelegate(short index);

    public enum OperationMode
    {
        Professional,
        Easy,
    }

    public enum PageItem
    {
        Music,
        Mic,
        MusicDeq,
        MicDeq,
        Effect,
        MainOutput,
        Aux1Output,
        Aux2Output,
        SurOutput,
        System,
        Monitor,
    }
}

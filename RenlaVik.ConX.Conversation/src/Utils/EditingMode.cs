/*
 * Editing mode of the annotation canvas: none, ink or text.
 */
namespace RenlaVik.ConX.Conversation.Utils
{
    public enum EditingMode
    {
        None,
        Ink,
        Text
    }
}

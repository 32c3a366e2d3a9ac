/*
 * Tool contract: activation receives the canvas control, and deactivation takes no argument.
 */
namespace RenlaVik.ConX.Conversation.Utils
{
    public interface IAnotationCanvasTool
    {
        void ActivateTool(IAnotationCanvasControl anotationCanvasControl);

        void DeactivateTool();
    }
}

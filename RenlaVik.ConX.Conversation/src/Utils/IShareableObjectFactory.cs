/*
 * Factory contract that returns a target list from GetTargetsDelta and builds a ShareableObject
 * for one target.
 */
using System.Collections.Generic;
using RenlaVik.ConX.Model.DataSharing;

namespace RenlaVik.ConX.Conversation.Utils
{
    public interface IShareableObjectFactory
    {
        IList<ITarget>     GetTargetsDelta();
        ShareableObject    NewShareableObjectInstance(ITarget target);
    }
}

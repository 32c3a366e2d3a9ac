/*
 * Fixes the payload to ICompliteParams, so a completion event declares only its own type.
 */
using RenlaVik.ConX.Infrastructure.Interfaces;
using Prism.Events;

namespace RenlaVik.ConX.Infrastructure.Activity
{
    public class ActivityResponseBase<TName> : ActivityRequestBase<TName, ICompliteParams>
        where TName : PubSubEvent<ICompliteParams>, new() { }

}

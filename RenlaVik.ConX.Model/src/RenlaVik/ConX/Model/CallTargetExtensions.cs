/*
 * Compares call targets with null handling. IsSameTarget compares only Uri and IsSameTargetPin
 * only Pin, both ignoring case under the invariant culture. If either target is null, both methods
 * return true only when both are null.
 */
namespace RenlaVik.ConX.Model
{
    using System; 

    public static class CallTargetExtensions
    {
        public static bool IsSameTarget(this CallTarget target, CallTarget anotherTarget)
        {
            if (target == null || anotherTarget == null)
            {
                return Object.Equals(target, anotherTarget);
            }

            return target.Uri.Equals(anotherTarget.Uri, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsSameTargetPin(this CallTarget target, CallTarget anotherTarget)
        {
            if(target == null || anotherTarget == null)
            {
                return Object.Equals(target, anotherTarget);
            }

            // A missing PIN is treated as empty, so a null Pin and an empty one match.
            string pin1 = target.Pin ?? string.Empty;
            string pin2 = anotherTarget.Pin ?? string.Empty;

            return string.Equals(pin1, pin2, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}

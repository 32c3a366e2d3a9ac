/*
 * Extension checks for a Prism navigation parameter "Activation" equal to "no" or "nophone". The
 * key and value must match exactly, and a null Parameters collection yields false.
 */
using System.Collections.Generic;
using System.Linq;
using Prism.Regions;

namespace RenlaVik.ConX.Infrastructure
{

  public static class NavigationContextEx
  {
    public static bool IsActivationDisabled(this NavigationContext @this)
    {
      return (@this.Parameters != null)
        && @this.Parameters.Contains(new KeyValuePair<string, object>("Activation", "no"));
    }

    public static bool IsActivationNoPhone(this NavigationContext @this)
    {
      return (@this.Parameters != null)
        && @this.Parameters.Contains(new KeyValuePair<string, object>("Activation", "nophone"));
    }
  }


}

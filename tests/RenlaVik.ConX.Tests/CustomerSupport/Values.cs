using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace RenlaVik.ConX.Tests.CustomerSupport
{
    /// <summary>
    /// An object of interface T whose properties (and indexer) read and write the given values;
    /// every other member does nothing. It stands for what the program hands the feedback calls and
    /// whose classes are not in the build yet: the phone (AvPhone), the settings behind
    /// GlobalConfigService (001's Settings) and a picked file (011 UploadedFileInfo).
    /// </summary>
    internal class Values<T> : RealProxy
    {
        private readonly IDictionary<string, object> _values;

        private Values(IDictionary<string, object> values) : base(typeof(T))
        {
            _values = values;
        }

        public static T Of(IDictionary<string, object> values)
        {
            return (T)new Values<T>(values).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            string name = call.MethodName == "get_Item" || call.MethodName == "set_Item" ? (string)call.Args[0] : call.MethodName.Substring(4);
            object result = null;
            if (call.MethodName.StartsWith("get_"))
                _values.TryGetValue(name, out result);
            else if (call.MethodName.StartsWith("set_"))
                _values[name] = call.Args[call.ArgCount - 1];
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}

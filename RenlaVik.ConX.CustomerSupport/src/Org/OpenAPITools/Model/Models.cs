/*
 * Declares the request and response model classes that the generated API client refers to by name.
 * Each is an empty class whose only constructor is the implicit public parameterless one.
 */
namespace Org.OpenAPITools.Model
{
    // The request and response bodies named in the API signatures. No code reads their members,
    // so each is sent and read as the JSON object it stands for, with no fields declared here.

    public class Crash { }
    /// <summary>
    /// With no members, instances carry no data of their own, and two instances are equal only when
    /// they are the same object.
    /// </summary>
    public class InlineObject3 { }
    public class InlineObject4 { }
    public class InlineObject28 { }
    public class InlineObject29 { }
    public class InlineObject31 { }
    public class InlineObject32 { }
    public class InlineObject34 { }
    public class InlineObject35 { }
    public class InlineObject58 { }
    public class InlineObject59 { }
    public class InlineObject60 { }
    public class InlineObject61 { }
    public class InlineObject63 { }
    public class InlineObject64 { }
    public class InlineObject65 { }
    public class InlineObject66 { }
    public class InlineObject69 { }
    public class InlineObject72 { }
    /// <summary>
    /// The response types follow the same pattern: no members and nothing to set or read.
    /// </summary>
    public class InlineResponse200 { }
    public class InlineResponse2011 { }
    public class InlineResponse2012 { }
    public class InlineResponse20014 { }
    public class InlineResponse20017 { }
    public class InlineResponse20018 { }
    public class InlineResponse20019 { }
    public class InlineResponse20020 { }
    public class InlineResponse20022 { }
    public class InlineResponse20032 { }
    public class InlineResponse20033 { }
    public class InlineResponse20034 { }
    public class InlineResponse20038 { }
    public class InlineResponse20046 { }
    public class InlineResponse20047 { }
    public class InlineResponse20050 { }
    public class InlineResponse20053 { }
    public class InlineResponse20054 { }
    public class InlineResponse20059 { }
    public class InlineResponse20060 { }
    public class InlineResponse20065 { }
    public class InlineResponse20066 { }
    public class InlineResponse20069 { }
    public class InlineResponse20070 { }
    public class InlineResponse20071 { }
    public class InlineResponse20074 { }
    public class InlineResponse20075 { }
    public class InlineResponse20077 { }
    public class InlineResponse20078 { }
    public class InlineResponse20082 { }
    public class InlineResponse20083 { }
    public class InlineResponse20088 { }
    public class InlineResponse20090 { }
    public class InlineResponse20091 { }
    public class InlineResponse20093 { }
    public class InlineResponse20094 { }
    /// <summary>
    /// The test cloud file hash types are empty in the same way as the rest.
    /// </summary>
    public class TestCloudFileHash { }
    public class TestCloudFileHash1 { }
    public class TestCloudFileHashResponse { }
}

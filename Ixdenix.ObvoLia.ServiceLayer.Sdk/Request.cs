using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.ServiceLayer.Sdk
{
    /// <summary>
    /// Wraps the contract that HtmlServiceSdk posts to an Email page.
    /// </summary>
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class Request<T>
    {
        public Request(T data)
        {
            Data = data;
        }

        [DataMember]
        public T Data { get; set; }
    }
}

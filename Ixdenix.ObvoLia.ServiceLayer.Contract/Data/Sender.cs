/*
 * Holds a message id and the customers sent with it, with DataMember order putting the message id
 * first.
 */
using System.Collections.Generic;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    public class Sender
    {
        [System.Runtime.Serialization.DataMember(Order = 1)]
        public string MessageId { get; set; }

        [System.Runtime.Serialization.DataMember(Order = 2)]
        public List<Customer> Customers { get; set; }
    }
}

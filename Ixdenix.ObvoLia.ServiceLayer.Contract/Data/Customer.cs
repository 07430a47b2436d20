/*
 * Models a customer message holding a list of purchases and serializes itself to an XML string via
 * DataContractSerializer; AddNewPurchase appends a blank Purchase and LastPurchase reads the
 * newest one.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;

namespace Ixdenix.ObvoLia.ServiceLayer.Contract.Data
{
    [DataContract(Namespace = "http://www.service.example/Svc/ServiceLayer/WcfService")]
    public class Customer
    {
        [DataMember(Order = 1)]
        public string MessageId { get; set; }
        [DataMember(Order = 2)]
        public string CustomerId { get; set; }
        [DataMember(Order = 3)]
        public List<Purchase> Purchases { get; set; }

        /// <summary>
        /// DataContractSerializer skips constructors when deserializing, so Purchases is non-null
        /// afterward only if the XML carries it.
        /// </summary>
        public Customer()
        {
            Purchases = new List<Purchase>();
        }

        /// <summary>
        /// Not a DataMember, so ToXml leaves it out; after two AddNewPurchase calls on a new
        /// Customer it returns Purchases[1], and it returns null while the list is empty.
        /// </summary>
        public Purchase LastPurchase {
            get {
                if (Purchases.Count == 0)
                    return null;
                else
                    return Purchases[Purchases.Count - 1];
            }
        }


        public void AddNewPurchase()
        {
            Purchases.Add(new Purchase());
        }


        public string ToXml()
        {
            DataContractSerializer _Serializer = new DataContractSerializer(typeof(Customer));
            StringBuilder _SbXml = new StringBuilder();

            XmlWriter _XWriter = XmlWriter.Create(_SbXml, new XmlWriterSettings() { OmitXmlDeclaration = true });

            _Serializer.WriteObject(_XWriter, this);
            // Flush pushes buffered output into _SbXml; without it ToString could return partial
            // XML.
            _XWriter.Flush();



            return _SbXml.ToString();
        }

    }
}

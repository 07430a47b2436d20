/*
 * Address record for the data contract serializer. It carries an optional id and owner, three
 * optional type codes, personal and company names, and tax identifiers. It also holds optional
 * coordinates and the postal and contact fields as free text.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdenix.ObvoLia.BusinessLayer.Entities
{
    [DataContract(Namespace = "Ixdenix.DataContract")]
    public class AddressBaseData
    {
        /// <summary>
        /// Id and OwnerId are nullable Guids, so an address can be built and serialized before
        /// either is assigned.
        /// </summary>
        [DataMember]
        public Nullable<Guid> Id { get; set; }

        [DataMember]
        public Nullable<Guid> OwnerId { get; set; }

        /// <summary>
        /// The three type fields wrap AddressTypeBaseData, AddressProfileTypeBaseData and
        /// DeliveryPreferenceTypeBaseData in Nullable&lt;T&gt;, which requires each of these to be
        /// a value type such as an enum.
        /// </summary>
        [DataMember]
        public Nullable<AddressTypeBaseData> AddressTypeId { get; set; }

        [DataMember]
        public Nullable<AddressProfileTypeBaseData> AddressProfileTypeId { get; set; }

        [DataMember]
        public Nullable<DeliveryPreferenceTypeBaseData> DeliveryPreferenceTypeId { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String Surname { get; set; }

        [DataMember]
        public String Patronymic { get; set; }

        [DataMember]
        public String CompanyName { get; set; }

        [DataMember]
        public String VatNumber { get; set; }

        [DataMember]
        public String TaxNumber { get; set; }

        /// <summary>
        /// Lat and Lng are nullable Decimals, set independently, so code reading them must handle
        /// either one being null without the other.
        /// </summary>
        [DataMember]
        public Nullable<Decimal> Lat { get; set; }

        [DataMember]
        public Nullable<Decimal> Lng { get; set; }

        [DataMember]
        public String Co { get; set; }

        [DataMember]
        public String Zip { get; set; }

        [DataMember]
        public String Country { get; set; }

        [DataMember]
        public String Region { get; set; }

        [DataMember]
        public String City { get; set; }

        [DataMember]
        public String Street { get; set; }

        [DataMember]
        public String HouseNumber { get; set; }

        [DataMember]
        public String Internal { get; set; }

        [DataMember]
        public String Floor { get; set; }

        [DataMember]
        public String Tel { get; set; }

        [DataMember]
        public String Fax { get; set; }

        [DataMember]
        public String Email { get; set; }

        [DataMember]
        public String Notes { get; set; }
    }
}

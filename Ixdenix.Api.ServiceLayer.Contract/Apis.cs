/*
 * Holds endpoint addresses for several services, page addresses, a token name, URL templates and
 * one integer delay as a serializable data contract. This lets a caller receive all of them
 * together in one message.
 */
using System.Runtime.Serialization;

namespace Ixdenix.Api.ServiceLayer.Contract
{
	/// <summary>
	/// The contract namespace becomes part of the serialized element names, so sender and receiver
	/// must use the same value or the members will not bind.
	/// </summary>
	[DataContract(Namespace = "Ixdenix.DataContract")]
	public class Apis
	{
		[DataMember]
		public string AuthServiceSoapUrl { get; set; }

		[DataMember]
		public string AuthServicePooUrl { get; set; }

		[DataMember]
		public string ObvoLiaServiceSoapUrl { get; set; }

		[DataMember]
		public string ObvoLiaServicePooUrl { get; set; }

		[DataMember]
		public string AlertServiceSoapUrl { get; set; }

		[DataMember]
		public string AlertServicePooUrl { get; set; }

		[DataMember]
		public string DocumentStoreServiceSoapUrl { get; set; }

		[DataMember]
		public string DocumentStoreServicePooUrl { get; set; }

		[DataMember]
		public string FileStoreServiceRestUrl { get; set; }

		[DataMember]
		public string NotificationServiceSoapUrl { get; set; }

		[DataMember]
		public string NotificationServicePooUrl { get; set; }

		[DataMember]
		public string NotificationServiceRestUrl { get; set; }

		[DataMember]
		public string UserAuthPageUrl { get; set; }

		[DataMember]
		public string UserRegPageUrl { get; set; }

		[DataMember]
		public string UserLogoutPageUrl { get; set; }

		[DataMember]
		public string AuthTokenName { get; set; }

		/// <summary>
		/// Template strings are stored exactly as given; nothing here fills them in or checks their
		/// format.
		/// </summary>
		[DataMember]
		public string ProductItemCropedUrlTemplate { get; set; }

		[DataMember]
		public string ShopUrlTemplate { get; set; }

		[DataMember]
		public string ProductUrlTemplate { get; set; }

		[DataMember]
		public string NewProductUrlTemplate { get; set; }

		/// <summary>
		/// This is the only non-string member, so when it is absent from a message it deserializes
		/// to zero rather than null.
		/// </summary>
		[DataMember]
		public int ProvisionSeenDelay { get; set; }

		[DataMember]
		public string ShopLogoCropedUrlTemplate { get; set; }

		[DataMember]
		public string AttachmentFileTemplate { get; set; }

		[DataMember]
		public string AppSearchShopsUrlTemplate { get; set; }

		[DataMember]
		public string AppSearchOffersUrlTemplate { get; set; }
	}
}

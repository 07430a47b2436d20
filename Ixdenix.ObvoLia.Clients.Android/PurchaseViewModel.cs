/*
 * Holds a purchase id together with its PurchaseContract data.
 */
using Ixdenix.ObvoLia.ServiceLayer.Contract.Data;
using System;

namespace Ixdenix.ObvoLia.Clients.Android
{
	public class PurchaseViewModel
	{
		public Guid? PurchaseId { get; set; }

        public PurchaseContract Purchase { get; set; }
    }
}

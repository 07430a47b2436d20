/*
 * Holds an organization id and its contract data, as a Java.Lang.Object subclass.
 */
using System;
using Ixdenix.ObvoLia.BusinessLayer.Entities;
using Java.Lang;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class OrganizationViewModel : Java.Lang.Object
    {
        public Guid? OrganizationId { get; set; }

        public OrganizationContract Organization { get; set; }
    }
}

/*
 * Holds an optional provision id with its contract as a Java.Lang.Object, and an optional latitude
 * and longitude pair.
 */
using System;
using Java.Lang;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class ProvisionViewModel: Java.Lang.Object
    {
        public Guid? ProvisionId {get;set;}
        public ServiceLayer.Contract.Data.ProvisionContract Provision {get;set;}
    }

    public class PositionLatLng
    {
        public decimal? Lat {get;set;}
        public decimal? Lng {get;set;}
    }
}

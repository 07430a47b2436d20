/*
 * Event arguments that carry a single item or a list of items.
 */
using System;

namespace Ixdenix.ObvoLia.Clients.Android
{
    public class ItemReadyEventArgs : EventArgs{
        public Object Item {set; get;}
    }

    public class ItemsReadyEventArgs : EventArgs{
        public System.Collections.Generic.List<Object> Items {set; get;}
    }
}

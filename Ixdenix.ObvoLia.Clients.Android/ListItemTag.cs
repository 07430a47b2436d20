/*
 * Java.Lang.Object holding three optional ids, usable where Android APIs expect Java objects.
 */
using Java.Lang;
using System;

namespace Ixdenix.ObvoLia.Clients.Android
{
  public class ListItemTag : Java.Lang.Object
  {
     public  Guid? MailObjectId { get; set; }
    public Guid? SecondaryObject1Id { get; set; }
    public Guid? SecondaryObject2Id { get; set; }
  }
}

/*
 * Delegate types for the repositories' OnItemReady and OnItemsReady events.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
  public delegate void OnItemReadyEventHandler(object sender, ItemReadyEventArgs e);
  public delegate void OnItemsReadyEventHandler(object sender, ItemsReadyEventArgs e);
}

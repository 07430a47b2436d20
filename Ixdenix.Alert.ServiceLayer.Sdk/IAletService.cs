/*
 * Declares the single add-alert operation that AlertService implements for callers.
 */
using Ixdenix.Alert.ServiceLayer.Contract;

namespace Ixdenix.Alert.ServiceLayer.Sdk
{
    public interface IAletService
    {
        void AddAlert(AddAlertRequest request);
    }
}

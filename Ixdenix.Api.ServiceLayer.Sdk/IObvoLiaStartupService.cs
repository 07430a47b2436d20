using Ixdenix.Api.ServiceLayer.Contract;

namespace Ixdenix.Api.ServiceLayer.Sdk
{
    /// <summary>
    /// Gives the service addresses and the auth token name that every other SDK reads first.
    /// </summary>
    public interface IObvoLiaStartupService
    {
        GetApisResponse GetApis();
    }
}

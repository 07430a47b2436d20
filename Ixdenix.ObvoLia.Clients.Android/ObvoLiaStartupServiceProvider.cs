/*
 * Supplies the server's endpoint list, fetched from the configuration URL and kept by a cache
 * provider under the key "ObvoLiaStartupService.GetApis"; the default constructor uses a
 * 1440-minute span and a new GlobalInfo.
 */
using System;
using Ixdenix.Api.ServiceLayer.Sdk;
namespace Ixdenix.ObvoLia.Clients.Android
{
    public class ObvoLiaStartupServiceProvider : IObvoLiaStartupService
    {
        readonly ICacheProvider cacheProvider;
        readonly IGlobalInfo globalInfo;

        public ObvoLiaStartupServiceProvider() 
            : this(new CacheProvider(TimeSpan.FromMinutes(1440)), new GlobalInfo())
        { 
        }

        public ObvoLiaStartupServiceProvider(ICacheProvider cacheProvider, IGlobalInfo globalInfo)
        {
            this.cacheProvider = cacheProvider;
            this.globalInfo = globalInfo;
        }

        public Api.ServiceLayer.Contract.GetApisResponse GetApis()
        {
            return cacheProvider.GetFromCache(() =>
            {
                try
                {
                    // The service is built from ConfigurationApiUrl on each fetch, so the
                    // environment variable is read each time.
                    var api = new ObvoLiaStartupService(globalInfo.ConfigurationApiUrl);
                    var response = api.GetApis();

                    if (response == null || response.Result == null)
                        throw new Exception("Configuration data are missing");

                    return response;
                }
                catch (Exception)
                {
                    // Every failure, including a null response or a null Result, reaches callers
                    // as ApiEmptyResult instead of the original exception.
                    throw new ApiEmptyResult();
                }
            }, "ObvoLiaStartupService.GetApis");
        }
    }
}

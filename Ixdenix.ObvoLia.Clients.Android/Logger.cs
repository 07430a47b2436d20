/*
 * Sends log messages as alerts to the alert service, tagged with the app id from IGlobalInfo and a
 * level string. Each Log call queues its work on the thread pool and returns at once, and failures
 * while sending are swallowed, so logging cannot throw into the caller.
 */
namespace Ixdenix.ObvoLia.Clients.Android
{
    using System;
    using System.Threading;

    using global::Android.Views;

    using Ixdenix.Alert.ServiceLayer.Contract;
    using Ixdenix.Alert.ServiceLayer.Sdk;
    using Ixdenix.Ccl.Http;

    public class Logger : ILogger
    {
        private IGlobalInfo globalInfo;

        public Logger(IGlobalInfo globalInfo)
        {
            this.globalInfo = globalInfo;
        }

        /// <summary>
        /// Default constructor reads the app id from a new GlobalInfo.
        /// </summary>
        public Logger()
            : this(new GlobalInfo())
        {
        }

        public void Log(string message, string level)
        {
            ThreadPool.QueueUserWorkItem(p =>
                {
                    try
                    {
                        // A new service provider, API client and AlertService are built for every
                        // message, so nothing is shared between calls.
                        var apis = new ObvoLiaStartupServiceProvider();
                        var service = new AlertService(apis, new ApiClient());
                        service.AddAlert(new AddAlertRequest
                        {
                            Alert = new Alert.BusinessLayer.Entities.AlertData
                            {
                                Context = this.globalInfo.AppId,
                                Message = message,
                                Level = level
                            }
                        });
                    }
                    catch (Exception)
                    {
                        // do nothing
                    }
                });
        }

        /// <summary>
        /// Shorthand for Log with level "ERROR"; callers here pass exception text.
        /// </summary>
        public void Error(string message)
        {
            this.Log(message, "ERROR");
        }
    }
}

/*
 * Routes each request to the first handler whose CanHandleRequest accepts it, trying internal
 * handlers first and then application handlers, which run only when the authentication check
 * passes. Failures come back as UnableToProcessRequestReturnValue with a reason instead of as
 * exceptions. Instances come only from Create, which also registers helper services with the
 * locator; SetHandler later replaces the whole application handler array.
 */
using System;
using Sebarf.Core.Interfaces;
using Sebarf.Diagnostics.Interfaces;
using Sebarf.Security.Interfaces;

namespace Sebarf.Core
{
    public class RequestHandlerEngine : IRequestHandlerEngineImpl, IRequestHandlerEngine, IDisposable
    {
        /// <summary>
        /// Consulted second and gated by authentication; replaced wholesale by SetHandler.
        /// </summary>
        IRequestHandler[] m_applicationHandlers;
        /// <summary>
        /// Consulted first, whatever the authentication state.
        /// </summary>
        IRequestHandler[] m_internalHandlers;
        /// <summary>
        /// May be null; passed as is to every handler's ProcessRequest.
        /// </summary>
        IServiceLocatorService m_locator;

        public IRequestHandler[] ApplicationHandlers
        {
            get
            {
                return m_applicationHandlers;
            }
        }

        public IRequestHandler[] InternalHandlers
        {
            get
            {
                return m_internalHandlers;
            } 
        }

        public object Process(IRequest request)
        {
            try
            {
                // Any exception thrown here or by a handler is caught below and returned as
                // UNEXPECTED_ERROR.
                Check.AssertException(m_locator == null || m_locator.GetRegisteredServices<IAuthenticationManagementService>().Length <= 1, "not more than one IAuthenticationManagementService is allowed");

                Logger.WriteDebug("receive request: " + request);

                // Array order decides which handler wins when several accept the same request.
                foreach (var handler in this.m_internalHandlers)
                {
                    if (handler.CanHandleRequest(request))
                    {
                        Logger.WriteDebug("process request: " + request);

                        var result = handler.ProcessRequest(request, m_locator);

                        Logger.WriteDebug("request " + request + " has been processed");
                        return result;
                    }
                }

                // Application handlers are skipped only when there is a locator, an authentication
                // service is available and it reports not authenticated. Example: a null locator
                // or no authentication service lets them run; IsAuthenticated() returning false
                // gives NOT_AUTHENTICATED.
                if (!(m_locator != null && m_locator.IsServiceAvailable<IAuthenticationManagementService>() && !m_locator.GetRegisteredService<IAuthenticationManagementService>().IsAuthenticated()))
                {
                    foreach (var handler in this.m_applicationHandlers)
                    {
                        if (handler.CanHandleRequest(request))
                        {
                            Logger.WriteDebug("process request: " + request);

                            var result = handler.ProcessRequest(request, m_locator);

                            Logger.WriteDebug("request " + request + " has been processed");
                            return result;
                        }
                    }

                    // Reached when no application handler accepts the request, including when the
                    // array is empty.
                    Logger.WriteInformation("no handler for request:" + request + " is available");

                    UnableToProcessRequestReturnValue returnValue = new UnableToProcessRequestReturnValue();
                    returnValue.UnableToProcessRequestReason = UnableToProcessRequestReturnValue.Reason.NO_HANDLER_FOUND;

                    return returnValue;
                }
                else {

                    UnableToProcessRequestReturnValue returnValue = new UnableToProcessRequestReturnValue();
                    returnValue.UnableToProcessRequestReason = UnableToProcessRequestReturnValue.Reason.NOT_AUTHENTICATED;

                    return returnValue;
                }

            }
            catch (Exception)
            {
                // The exception itself is discarded, so callers see only the reason.
                UnableToProcessRequestReturnValue returnValue = new UnableToProcessRequestReturnValue();
                returnValue.UnableToProcessRequestReason = UnableToProcessRequestReturnValue.Reason.UNEXPECTED_ERROR;

                return returnValue;
            }
        }

        /// <summary>
        /// The arrays are stored by reference. With a locator, that locator must provide
        /// IServiceRegistrationService, which receives a local engine locator, an
        /// AddRequestHandlerService and the locator itself.
        /// </summary>
        public static RequestHandlerEngine Create(IServiceLocatorService locator, IRequestHandler[] applicationHandlers, IRequestHandler[] internalHandlers)
        {
            var instance = new RequestHandlerEngine();

            instance.m_applicationHandlers = applicationHandlers;
            instance.m_locator = locator;
            instance.m_internalHandlers = internalHandlers;
            
            if (locator != null)
            {
                locator.GetRegisteredService<IServiceRegistrationService>().RegisterService<Internal.RequestHandlerEngineLocatorService>(new Internal.RequestHandlerEngineLocatorService(instance));
                locator.GetRegisteredService<IServiceRegistrationService>().RegisterService<Internal.AddRequestHandlerService>(new Internal.AddRequestHandlerService(instance));
                locator.GetRegisteredService<IServiceRegistrationService>().RegisterService<IServiceLocatorService>(locator);
            }
            else
            {
                Logger.WriteWarning("for using the serviceLocatorService, please submitt a valid instance");
            }

            return instance;
            
        }

        /// <summary>
        /// The given handlers become the internal handlers, so they run without the authentication
        /// check, and the application handlers start empty.
        /// </summary>
        public static RequestHandlerEngine Create(IServiceLocatorService locator, IRequestHandler[] handlers) {
            return Create(locator, new IRequestHandler[0], handlers);
        }

        /// <summary>
        /// Replaces the array rather than merging; AddRequestHandlerService builds the full array
        /// before calling this.
        /// </summary>
        public void SetHandler(IRequestHandler[] handlers) {
            this.m_applicationHandlers = handlers;
        }

        /// <summary>
        /// Private, so Create is the only way to get an instance with its fields set.
        /// </summary>
        private RequestHandlerEngine()
        {
        }

        #region IDisposable Members

        /// <summary>
        /// Only writes a log line; no handlers or services are released.
        /// </summary>
        public void Dispose()
        {
            Logger.WriteInformation("Close session");
        }

        #endregion

        #region IRequestHandlerEngine Members

        /// <summary>
        /// Setting a new locator does not repeat Create's registrations, but it changes the
        /// authentication check and what handlers receive.
        /// </summary>
        public IServiceLocatorService ServiceLocatorService
        {
            get
            {
                return m_locator;
            }
            set
            {
                m_locator = value;
            }
        }

        #endregion
    }
}

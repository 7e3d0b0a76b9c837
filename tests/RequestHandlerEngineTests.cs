/*
 * Pins down how RequestHandlerEngine dispatches, using TestHandler to count how often each handler
 * was asked and to answer with its name. Internal handlers are tried before application handlers,
 * and among application handlers the first one in array order that accepts wins. A registered
 * authentication service gates application handlers. Failures come back as
 * UnableToProcessRequestReturnValue reasons rather than exceptions. After Create, the given
 * locator offers services through which handlers can reach the engine, add handlers or forward to
 * a remote engine.
 */
using System;
using Sebarf.Core;
using Sebarf.Core.Interfaces;
using Sebarf.Core.Internal;
using Sebarf.Example;
using Sebarf.Security;
using Sebarf.Security.Interfaces;
using Sebarf.Services;
using Sebarf.Services.Interfaces;
using Xunit;

namespace Sebarf.Tests
{
    public class RequestHandlerEngineTests
    {
        static object Process(IRequestHandlerEngine engine, string text)
        {
            return engine.Process(new TextRequest(text));
        }

        /// <summary>
        /// Assert.IsType fails the test unless the result is exactly an
        /// UnableToProcessRequestReturnValue, and otherwise yields its reason.
        /// </summary>
        static UnableToProcessRequestReturnValue.Reason ReasonOf(object result)
        {
            return Assert.IsType<UnableToProcessRequestReturnValue>(result).UnableToProcessRequestReason;
        }

        [Fact]
        public void FirstAcceptingApplicationHandlerInArrayOrderGetsRequestAndLocator()
        {
            var locator = new ServiceLocatorService();
            IServiceLocatorService given = null;
            var other = new TestHandler("other", "b");
            var first = new TestHandler("first", "a", (request, serviceLocator) => { given = serviceLocator; return "first"; });
            var later = new TestHandler("later");
            var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { other, first, later }, new IRequestHandler[0]);

            Assert.Equal("first", Process(engine, "a"));
            Assert.Same(locator, given);
            // other is asked once and declines "a"; first accepts it, so later is never asked,
            // showing that dispatch stops at the first handler that accepts.
            Assert.Equal(1, other.Asked);
            Assert.Equal(0, later.Asked);
        }

        [Fact]
        public void InternalHandlersComeFirstAndNeedNoAuthentication()
        {
            var locator = new ServiceLocatorService();
            var authentication = new AuthenticationManagementService { Authenticated = true };
            locator.RegisterService<IAuthenticationManagementService>(authentication);
            var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { new TestHandler("application") }, new IRequestHandler[] { new TestHandler("internal", "a") });

            // The internal handler accepts only "a", so "b" falls through to the application
            // handler.
            Assert.Equal("internal", Process(engine, "a"));
            Assert.Equal("application", Process(engine, "b"));

            authentication.Authenticated = false;
            Assert.Equal("internal", Process(engine, "a"));
            // With authentication off, the handler passed to the two-argument Create still
            // answers, so that overload's array is dispatched without the authentication check.
            Assert.Equal("internal", Process(RequestHandlerEngine.Create(locator, new IRequestHandler[] { new TestHandler("internal") }), "b"));
        }

        [Fact]
        public void ApplicationHandlersNeedAuthenticationWhenServiceIsRegistered()
        {
            var locator = new ServiceLocatorService();
            var authentication = new AuthenticationManagementService();
            locator.RegisterService<IAuthenticationManagementService>(authentication);
            var handler = new TestHandler("application");
            var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { handler }, new IRequestHandler[0]);

            Assert.Equal(UnableToProcessRequestReturnValue.Reason.NOT_AUTHENTICATED, ReasonOf(Process(engine, "a")));
            // Asked stays 0: authentication is checked before any application handler is
            // consulted.
            Assert.Equal(0, handler.Asked);

            authentication.Authenticated = true;
            Assert.Equal("application", Process(engine, "a"));
        }

        [Fact]
        public void FailuresComeBackAsReasonsInsteadOfExceptions()
        {
            var locator = new ServiceLocatorService();
            var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { new TestHandler("a", "a") }, new IRequestHandler[0]);
            // The only handler accepts just "a", so "b" yields NO_HANDLER_FOUND.
            Assert.Equal(UnableToProcessRequestReturnValue.Reason.NO_HANDLER_FOUND, ReasonOf(Process(engine, "b")));

            var throwing = new TestHandler("throwing", null, (request, serviceLocator) => throw new InvalidOperationException());
            // SetHandler replaces the application handlers on the same engine, and the handler's
            // exception comes back as UNEXPECTED_ERROR.
            engine.SetHandler(new IRequestHandler[] { throwing });
            Assert.Equal(UnableToProcessRequestReturnValue.Reason.UNEXPECTED_ERROR, ReasonOf(Process(engine, "a")));

            // A null handler array also ends in UNEXPECTED_ERROR instead of an exception.
            engine.SetHandler(null);
            Assert.Equal(UnableToProcessRequestReturnValue.Reason.UNEXPECTED_ERROR, ReasonOf(Process(engine, "a")));

            engine.SetHandler(new IRequestHandler[] { new TestHandler("a") });
            locator.RegisterService<IAuthenticationManagementService>(new AuthenticationManagementService { Authenticated = true });
            Assert.Equal("a", Process(engine, "a"));
            // With two authentication services registered, the next Process gives UNEXPECTED_ERROR
            // even though both report signed in, so at most one may be registered.
            locator.RegisterService<IAuthenticationManagementService>(new AuthenticationManagementService { Authenticated = true });
            Assert.Equal(UnableToProcessRequestReturnValue.Reason.UNEXPECTED_ERROR, ReasonOf(Process(engine, "a")));
        }

        [Fact]
        public void HandlersFindTheEngineAndAddHandlersThroughTheLocator()
        {
            var locator = new ServiceLocatorService();
            IRequestHandlerEngine found = null;
            var adding = new TestHandler("adding", "add", (request, serviceLocator) =>
            {
                // The test expects both services in the locator given to Create, though it
                // registers neither of them itself.
                found = serviceLocator.GetRegisteredService<IRequestHandlerEngineLocatorService>().GetLocalEngine();
                serviceLocator.GetRegisteredService<IAddRequestHandlerService>().AddAddionalHandler(new TestHandler("added"));
                return "adding";
            });
            var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { new TestHandler("a", "a"), adding }, new IRequestHandler[0]);

            Assert.Equal(UnableToProcessRequestReturnValue.Reason.NO_HANDLER_FOUND, ReasonOf(Process(engine, "b")));
            Assert.Equal("adding", Process(engine, "add"));
            Assert.Same(engine, found);
            // "a" still reaches the first handler, so the added catch-all handler sits after the
            // existing ones.
            Assert.Equal("a", Process(engine, "a"));
            // "b", refused by both original handlers, now reaches the added handler.
            Assert.Equal("added", Process(engine, "b"));
        }

        [Fact]
        public void HandlerForwardsToTheRemoteEngine()
        {
            // The remote engine has its own locator and no authentication service, so its
            // catch-all handler answers directly.
            var remote = RequestHandlerEngine.Create(new ServiceLocatorService(), new IRequestHandler[] { new TestHandler("remote") }, new IRequestHandler[0]);
            var locator = new ServiceLocatorService();
            var remoteLocator = new RequestRemoteHandlerEngineLocatorService();
            locator.RegisterService<IRequestRemoteHandlerEngineLocatorService>(remoteLocator);
            remoteLocator.SetRemoteEngine(remote);
            // The forwarding handler passes the same request on, and the remote engine's result
            // becomes this engine's result.
            var forwarding = new TestHandler("forwarding", null, (request, serviceLocator) => serviceLocator.GetRegisteredService<IRequestRemoteHandlerEngineLocatorService>().GetRemoteEngine().Process(request));
            var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { forwarding }, new IRequestHandler[0]);

            Assert.Equal("remote", Process(engine, "a"));
        }

        [Fact]
        public void WithoutLocatorRequestsAreDispatchedAndSetHandlerReplacesApplicationHandlers()
        {
            // With a null locator the engine still dispatches, and no authentication is checked.
            var engine = RequestHandlerEngine.Create(null, new IRequestHandler[] { new TestHandler("one") }, new IRequestHandler[0]);
            Assert.Equal("one", Process(engine, "a"));

            // SetHandler swaps the application handlers, so "two" now answers instead of "one".
            engine.SetHandler(new IRequestHandler[] { new TestHandler("two") });
            Assert.Equal("two", Process(engine, "a"));
        }
    }
}

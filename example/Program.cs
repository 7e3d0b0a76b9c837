/*
 * Runs each command-line argument through a request engine holding one text-reversing handler,
 * first signed out and then signed in, and prints either the engine's result or the reason it gave
 * instead.
 */
using System;
using Sebarf.Core;
using Sebarf.Core.Interfaces;
using Sebarf.Example;
using Sebarf.Security;
using Sebarf.Security.Interfaces;
using Sebarf.Services;

var locator = new ServiceLocatorService();
var authentication = new AuthenticationManagementService();
locator.RegisterService<IAuthenticationManagementService>(authentication);

using (var engine = RequestHandlerEngine.Create(locator, new IRequestHandler[] { new ReverseTextHandler() }, new IRequestHandler[0]))
{
    foreach (var signedIn in new[] { false, true })
    {
        authentication.Authenticated = signedIn;
        foreach (var argument in args)
        {
            var result = engine.Process(new TextRequest(argument));
            // Process hands back an UnableToProcessRequestReturnValue instead of throwing when no
            // handler ran, for example while signed out or for an empty argument.
            var unable = result as UnableToProcessRequestReturnValue;
            Console.WriteLine((signedIn ? "signed in" : "signed out") + ": \"" + argument + "\" -> " + (unable != null ? unable.UnableToProcessRequestReason : result));
        }
    }
}

/*
 * Reverses a request's text by copying it to a character array, reversing that array in place and
 * building a new string from it.
 */
using System;
using Sebarf.Core.Interfaces;

namespace Sebarf.Example
{
    /// <summary>
    /// Accepts a non-empty text and returns it reversed.
    /// </summary>
    public class ReverseTextHandler : IRequestHandler
    {
        #region IRequestHandler Members

        public bool CanHandleRequest(IRequest request)
        {
            var textRequest = request as TextRequest;
            return textRequest != null && !string.IsNullOrEmpty(textRequest.Text);
        }

        public object ProcessRequest(IRequest request, IServiceLocatorService serviceLocator)
        {
            // The cast relies on CanHandleRequest having accepted this request first; any request
            // that is not a TextRequest would throw here.
            var characters = ((TextRequest)request).Text.ToCharArray();
            Array.Reverse(characters);
            return new string(characters);
        }

        #endregion
    }
}

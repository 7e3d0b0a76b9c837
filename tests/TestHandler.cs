using System;
using Sebarf.Core.Interfaces;
using Sebarf.Example;

namespace Sebarf.Tests
{
    /// <summary>
    /// Accepts the requests whose text it is given (all when none) and answers with the result of
    /// its process function, or with its name.
    /// </summary>
    public class TestHandler : IRequestHandler
    {
        public string Name { get; set; }
        public string AcceptedText { get; set; }
        public Func<IRequest, IServiceLocatorService, object> Process { get; set; }
        public int Asked { get; set; }

        public TestHandler(string name, string acceptedText = null, Func<IRequest, IServiceLocatorService, object> process = null)
        {
            this.Name = name;
            this.AcceptedText = acceptedText;
            this.Process = process ?? ((request, locator) => this.Name);
        }

        #region IRequestHandler Members

        public bool CanHandleRequest(IRequest request)
        {
            this.Asked++;
            return this.AcceptedText == null || this.AcceptedText == ((TextRequest)request).Text;
        }

        public object ProcessRequest(IRequest request, IServiceLocatorService serviceLocator)
        {
            return this.Process(request, serviceLocator);
        }

        #endregion
    }
}

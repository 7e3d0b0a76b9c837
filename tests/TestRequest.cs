using Sebarf.Core.Interfaces;

namespace Sebarf.Tests
{
    public class TestRequest : IRequest
    {
        public string Text { get; set; }

        public TestRequest(string text)
        {
            this.Text = text;
        }
    }
}

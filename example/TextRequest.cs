/*
 * Wraps one string as a request that handlers recognise by type.
 */
using Sebarf.Core.Interfaces;

namespace Sebarf.Example
{
    public class TextRequest : IRequest
    {
        public string Text { get; set; }

        public TextRequest(string text)
        {
            this.Text = text;
        }
    }
}

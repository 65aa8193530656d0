/*
 * A list of response messages with shortcuts that build each entry from text and a level; AddError
 * always uses the Error level.
 */
using System.Collections.Generic;

namespace TELBEZO.Products.Data
{
    public class ResponseMessageCollection : List<ResponseMessage>
    {
        public ResponseMessageCollection()
        {

        }

        public ResponseMessageCollection(IEnumerable<ResponseMessage> messages) : base(messages)
        {

        }

        public void Add(string message, int type)
        {
            Add(new ResponseMessage(message, type));
        }

        public void AddError(string errorMessage)
        {
            Add(errorMessage, ResponseMessage.Error);
        }

    }
}

/*
 * Response envelope that holds a list of IDataObject results and a ResponseMessageCollection;
 * every other constructor funnels into the two-list constructor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;


namespace TELBEZO.Products.Data
{
	public class ResponseData1
	{
		private IList<IDataObject> _DataObjects = new List<IDataObject>();
		private ResponseMessageCollection _Messages = new ResponseMessageCollection();

		public ResponseData1(IList<ResponseMessage> messages) : this(new List<IDataObject>(), messages)
		{
		}

		public ResponseData1(IList<IDataObject> dataObjects) : this(dataObjects, new List<ResponseMessage>())
		{
		}

		public ResponseData1(IDataObject dataObject) : this(new List<IDataObject>
			{
				dataObject
			})
		{
		}

		/// <summary>
		/// Wraps the single ResponseMessage in a list, so on this path the envelope starts with one
		/// message and no data objects.
		/// </summary>
		public ResponseData1(string message, int type) : this(new List<ResponseMessage>
			{
				new ResponseMessage(message, type)
			})
		{
		}

		public ResponseData1(string errorMessage) : this(errorMessage, 4)
		{
		}

		public ResponseData1() : this(new List<IDataObject>())
		{
		}

		/// <summary>
		/// Stores the given data list itself, so later changes the caller makes show through
		/// DataObjects; the messages go into a new ResponseMessageCollection.
		/// </summary>
		[JsonConstructor]
		public ResponseData1(IList<IDataObject> dataObjects, IList<ResponseMessage> messages)
		{
			_DataObjects = dataObjects;
			_Messages = new ResponseMessageCollection(messages);
		}

		/// <summary>
		/// Each read builds a new read-only wrapper over the live list; a null data list makes that
		/// wrapper throw ArgumentNullException.
		/// </summary>
		public IReadOnlyCollection<IDataObject> DataObjects => new ReadOnlyCollection<IDataObject>(_DataObjects);

		public IReadOnlyCollection<ResponseMessage> Messages => new ReadOnlyCollection<ResponseMessage>(_Messages);

		/// <summary>
		/// Both AddMessage overloads change the collection that Messages wraps, so wrappers
		/// obtained earlier also see the new entry.
		/// </summary>
		public void AddMessage(string message, int type = 0)
		{
			_Messages.Add(message, type);
		}

		public void AddMessage(ResponseMessage message)
		{
			_Messages.Add(message);
		}
	}
}

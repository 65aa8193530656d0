/*
 * Holds tag identifiers in a list the constructor starts out empty.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class AddContentTagsRequest
	{
		public List<Guid> TagIds { get; set; }

		public AddContentTagsRequest()
		{
			TagIds = new List<Guid>();
		}
	}
}

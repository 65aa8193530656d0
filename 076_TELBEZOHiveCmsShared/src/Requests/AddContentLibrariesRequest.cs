/*
 * Holds a list of library identifiers; both constructors leave it non-null, replacing a null
 * argument with an empty list.
 */
using System;
using System.Collections.Generic;

namespace TELBEZO.Hive.Cms.Shared.Requests
{
	public class AddContentLibrariesRequest
	{
		public List<Guid> LibraryIds { get; set; }

		public AddContentLibrariesRequest()
		{
			LibraryIds = new List<Guid>();
		}

		public AddContentLibrariesRequest(List<Guid> libraryIds)
		{
			LibraryIds = new List<Guid>();

			LibraryIds = libraryIds ?? new List<Guid>();
		}
	}
}

/*
 * Exposes family endpoints under api/v1/families, each running its FamilyService call through
 * RevitTaskScheduler.Run. Unlike the elements list, categoryId is optional here. A missing or
 * non-integer value is passed on as null instead of causing 400. The two Load overloads share a
 * name and are told apart only by their attribute routes, load and load-types.
 */
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Families;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
	[RoutePrefix( "api/v1/families" )]
	public class FamiliesController : ApiController
	{
		#region Fields
		private readonly FamilyService _familyService;
		#endregion

		#region Constructor
		public FamiliesController()
		{
			// FamilyService is given its own RevitCategoryService built from the same add-in.
			_familyService = new FamilyService( App.RevitAddIn, new RevitCategoryService( App.RevitAddIn ) );
		}
		#endregion

		#region Endpoints
		[HttpGet]
		[Route( "" )]
		public async Task<IHttpActionResult> GetAll()
		{
			int? categoryId = null;
			NameValueCollection nvc = Request.RequestUri.ParseQueryString();
			// For example, categoryId=abc fails TryParse and leaves categoryId null.
			if ( nvc.AllKeys.Contains( "categoryId" ) && int.TryParse( nvc["categoryId"], out int id ) )
				categoryId = id;

			bool includeTypes = true;
			if ( nvc.AllKeys.Contains( "includeTypes" ) )
				bool.TryParse( nvc["includeTypes"], out includeTypes );

			bool includeParameters = true;
			if ( nvc.AllKeys.Contains( "includeParameters" ) )
				bool.TryParse( nvc["includeParameters"], out includeParameters );

			var families = await RevitTaskScheduler.Run( () =>
				_familyService.GetAll( categoryId, includeParameters, includeTypes ) );

			return Ok( families );
		}

		[HttpPost]
		[Route( "load" )]
		public async Task<IHttpActionResult> Load( [FromBody] LoadFamilyRequest request )
		{
			var family = await RevitTaskScheduler.Run( () =>
				_familyService.LoadFamily( request ) );

			return Ok( family );
		}

		[HttpPost]
		[Route( "load-types" )]
		public async Task<IHttpActionResult> Load( [FromBody] LoadFamilyTypesRequest request )
		{
			var family = await RevitTaskScheduler.Run( () =>
				_familyService.LoadFamilyTypes( request ) );

			return Ok( family );
		}

		[HttpDelete]
		[Route( "{id:long}" )]
		public async Task<IHttpActionResult> Delete( [FromUri] long id )
		{
			// Returns an empty 200 response, with nothing reported about the deleted family.
			await RevitTaskScheduler.Run( () =>
				_familyService.Delete( id ) );

			return Ok();
		}
		#endregion
	}
}

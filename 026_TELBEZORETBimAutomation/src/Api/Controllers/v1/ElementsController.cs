/*
 * Exposes element endpoints under api/v1/elements. Each endpoint passes its service call as a
 * delegate to RevitTaskScheduler.Run and awaits the result. Exceptions thrown by the services
 * reach the global exception handler, which maps them to status codes. Query flags default to true
 * when they are absent.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
	[RoutePrefix( "api/v1/elements" )]
	public class ElementsController : ApiController
	{
		#region Fields
		private readonly ElementService _elementService;
		private readonly ParameterService _parameterService;
		#endregion

		#region Constructor
		/// <summary>
		/// Uses the static App.RevitAddIn because Web API creates controllers through this
		/// parameterless constructor.
		/// </summary>
		public ElementsController()
		{
			_elementService = new ElementService( App.RevitAddIn );
			_parameterService = new ParameterService( App.RevitAddIn );
		}
		#endregion

		#region Endpoints
		/// <summary>
		/// The long constraint means a non-numeric id does not match this route, so routing rejects
		/// the request before the service is called.
		/// </summary>
		[HttpGet]
		[Route( "{id:long}" )]
		public async Task<IHttpActionResult> Get( long id )
		{
			var response = await RevitTaskScheduler.Run(
				() => _elementService.Get( id ) );

			return Ok( response );
		}

		[HttpGet]
		[Route( "" )]
		public async Task<IHttpActionResult> GetAll()
		{
			var nvc = HttpUtility.ParseQueryString( Request.RequestUri.Query );

			// AllKeys.Contains compares exactly, so a key spelled categoryid or CategoryId counts
			// as missing and gives 400.
			if ( !nvc.AllKeys.Contains( "categoryId" ) )
				return BadRequest( "Category id is missing." );

			// A value such as abc gives 400 before Revit is touched.
			if ( !int.TryParse( nvc["categoryId"], out int categoryId ) )
				return BadRequest( "Category id must be an integer." );

			bool includeParameters = true;
			if ( nvc.AllKeys.Contains( "includeParameters" ) )
				bool.TryParse( nvc["includeParameters"], out includeParameters );

			bool includeType = true;
			if ( nvc.AllKeys.Contains( "includeType" ) )
				bool.TryParse( nvc["includeType"], out includeType );

			bool includeFamily = true;
			if ( nvc.AllKeys.Contains( "includeFamily" ) )
				bool.TryParse( nvc["includeFamily"], out includeFamily );

			// All four parsed values are captured by the closure and passed to GetAll together.
			var response = await RevitTaskScheduler.Run(
				() => _elementService.GetAll( categoryId, includeParameters, includeType, includeFamily ) );

			return Ok( response );
		}

		[HttpPut]
		[Route( "{id:long}/type" )]
		public async Task<IHttpActionResult> ChangeFamilyType( long id, [FromBody] ChangeElementTypeRequest request )
		{
			await RevitTaskScheduler.Run(
				() => _elementService.ChangeFamilyType( id, request ) );

			return Ok();
		}

		[HttpPut]
		[Route( "{elementId:long}/parameters/{parameterId:long}" )]
		public async Task<IHttpActionResult> UpdateParameter( [FromUri] long elementId, [FromUri] long parameterId,
			[FromBody] UpdateParameterRequest request )
		{
			// Parameter edits go through ParameterService, not ElementService, and the service
			// result is returned to the caller.
			var response = await RevitTaskScheduler.Run(
				() => _parameterService.Update( elementId, parameterId, request ) );

			return Ok( response );
		}

		[HttpDelete]
		[Route( "{id:long}" )]
		public async Task<IHttpActionResult> Delete( [FromUri] long id )
		{
			await RevitTaskScheduler.Run(
				() => _elementService.Delete( id ) );

			return Ok();
		}

		/// <summary>
		/// POST with a body carries the copy request. The literal copy route does not overlap the
		/// long-constrained id routes.
		/// </summary>
		[HttpPost]
		[Route( "copy" )]
		public async Task<IHttpActionResult> CopyAsync( [FromBody] CopyElementRequest request )
		{
			var response = await RevitTaskScheduler.Run(
				() => _elementService.Copy( request ) );

			return Ok( response );
		}
		#endregion
	}
}

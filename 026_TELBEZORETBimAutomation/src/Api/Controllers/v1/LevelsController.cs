/*
 * Exposes level endpoints under api/v1/levels, each running its service call through
 * RevitTaskScheduler.Run. GET and POST share the empty route and are distinguished only by verb.
 * Level parameters are updated through the same ParameterService that the elements endpoint uses,
 * with the level id passed in the element id position.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Levels;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
	[RoutePrefix( "api/v1/levels" )]
	public class LevelsController : ApiController
	{
		#region Fields
		private readonly LevelService _levelService;
		private readonly ParameterService _parameterService;
		#endregion

		#region Constructor
		public LevelsController()
		{
			_levelService = new LevelService( App.RevitAddIn );
			_parameterService = new ParameterService( App.RevitAddIn );
		}
		#endregion

		#region Endpoints
		[HttpGet]
		[Route( "" )]
		public async Task<IHttpActionResult> Get()
		{
			// The explicit type argument fixes the awaited result type as
			// IReadOnlyCollection<LevelDto>.
			var levels = await RevitTaskScheduler.Run<IReadOnlyCollection<LevelDto>>(
				() => _levelService.GetAll() );

			return Ok( levels );
		}

		[HttpPost]
		[Route( "" )]
		public async Task<IHttpActionResult> Create( [FromBody] CreateLevelRequest request )
		{
			// Create returns the created level, while Update and Delete return an empty 200
			// response.
			var level = await RevitTaskScheduler.Run(
				() => _levelService.Create( request ) );

			return Ok( level );
		}

		[HttpPut]
		[Route( "{id:long}" )]
		public async Task<IHttpActionResult> Update( [FromUri] long id, [FromBody] UpdateLevelRequest request )
		{
			await RevitTaskScheduler.Run(
				() => _levelService.Update( id, request ) );

			return Ok();
		}

		[HttpPut]
		[Route( "{levelId:long}/parameters/{parameterId:long}" )]
		public async Task<IHttpActionResult> UpdateParameter( [FromUri] long levelId, [FromUri] long parameterId,
			[FromBody] UpdateParameterRequest request )
		{
			// The levelId is passed where ParameterService.Update takes an element id.
			var response = await RevitTaskScheduler.Run(
				() => _parameterService.Update( levelId, parameterId, request ) );

			return Ok( response );
		}

		[HttpDelete]
		[Route( "{id:long}" )]
		public async Task<IHttpActionResult> Delete( [FromUri] long id )
		{
			await RevitTaskScheduler.Run(
				() => _levelService.Delete( id ) );

			return Ok();
		}
		#endregion
	}
}

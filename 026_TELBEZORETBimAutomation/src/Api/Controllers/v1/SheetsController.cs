using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Sheets;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// The update and delete actions share the C# name Create and are told apart by HTTP verb and
    /// route.
    /// </summary>
    [RoutePrefix("api/v1/sheets")]
    public class SheetsController : ApiController
    {
        private readonly SheetService _sheetService;

        public SheetsController()
        {
	        _sheetService = new SheetService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the list of sheets in the Revit model
        /// </summary>
        /// <returns>List of sheets in the Revit model</returns>
        /// <description>Get the list of sheets in the Revit model</description>
        [HttpGet]
        [Route("")]
        public async Task<IHttpActionResult> Get()
        {
	        var sheets = await RevitTaskScheduler.Run(() => _sheetService.GetAll());
	        return Ok(sheets);
        }

        /// <summary>
        ///		Create a new sheet
        /// </summary>
        /// <returns>Sheet</returns>
        /// <description>Create a new sheet</description>
        [HttpPost]
        [Route("")]
        public async Task<IHttpActionResult> Create([FromBody]CreateSheetRequest request)
        {
	        // The value named sheets is whatever Create returns, sent back as the response body.
	        var sheets = await RevitTaskScheduler.Run(() => _sheetService.Create(request));
	        return Ok(sheets);
        }
        
        /// <summary>
        ///		Update the sheet
        /// </summary>
        /// <param name="id">The id of the sheet</param>
        /// <description>Update the sheet</description>
        [HttpPut]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Create([FromUri]long id, [FromBody]UpdateSheetRequest request)
        {
	        // A PUT on the sheet id uses the body for the new values and returns no content.
	        await RevitTaskScheduler.Run(() => _sheetService.Update(id, request));
	        return Ok();
        }

        /// <summary>
        ///		Delete the sheet
        /// </summary>
        /// <param name="id">The id of the sheet</param>
        /// <description>Delete the sheet</description>
        [HttpDelete]
        [Route("{id:long}")]
        public async Task<IHttpActionResult> Create([FromUri]long id)
        {
	        // This DELETE action is also named Create; the HttpDelete attribute and the route
	        // select it.
	        await RevitTaskScheduler.Run(() => _sheetService.Delete(id));
	        return Ok();
        }

        /// <summary>
        ///		Place a view on the sheet
        /// </summary>
        /// <description>Place a view on the sheet</description>
        [HttpPost]
        [Route("place-view")]
        public async Task<IHttpActionResult> PlaceViewOnSheet([FromBody]PlaceViewOnSheetRequest request)
        {
	        // Place-view uses a fixed route with no id, so the sheet and view come from the
	        // request body.
	        await RevitTaskScheduler.Run(() => _sheetService.PlaceViewOnSheet(request));
	        return Ok();
        }
    }
}

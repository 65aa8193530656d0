using System.Collections.Generic;
using System.Web.Http;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Models;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1
{
    /// <summary>
    /// Every service call here is wrapped in RevitTaskScheduler, so model reads run through the
    /// same scheduler as model changes.
    /// </summary>
    [RoutePrefix("api/v1/revit-categories")]
    public class RevitCategoriesController : ApiController
    {
        private readonly RevitCategoryService _revitCategoryService;

        public RevitCategoriesController()
        {
	        _revitCategoryService = new RevitCategoryService(App.RevitAddIn);
        }

        /// <summary>
        ///		Get the list of Revit categories in the Revit model
        /// </summary>
        /// <returns>List of Revit categories in the Revit model</returns>
        /// <description>Get the list of Revit categories in the Revit model</description>
        [HttpGet]
        [Route("")]
        public async System.Threading.Tasks.Task<IHttpActionResult> Get()
        {
	        // The result is named links but holds the categories returned by the category service.
	        var links = await RevitTaskScheduler.Run(() => _revitCategoryService.GetAll());
	        return Ok(links);
        }
    }
}

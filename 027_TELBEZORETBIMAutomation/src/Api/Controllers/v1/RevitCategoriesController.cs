/*
 * Serves the list of Revit categories under api/v1/revit-categories by running
 * RevitCategoryService.GetAll through RevitTaskScheduler.Run and returning the awaited result with
 * status 200.
 */
using System.ComponentModel.DataAnnotations;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Models;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

/// <summary>
/// BIM API controller for revit categories
/// </summary>
/// <response code="400">Swagger docs are missing for this error response type.
/// Please consult the BIM API documentation for more information about the <see cref="TelbezoApiError"/> type.</response>
[Route("api/v1/revit-categories")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
public class RevitCategoriesController : Controller
{
    private readonly RevitCategoryService _revitCategoryService;

    public RevitCategoriesController()
    {
        _revitCategoryService = new RevitCategoryService(App.RevitAddIn);
    }

    /// <summary>
    /// Get a collection of revit categories.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    [HttpGet]
    public async Task<ActionResult<IReadOnlyCollection<CategoryDto>>> Get(
        [FromQuery] [Required] string apiKey)
    {
        // The method group is passed in place of a lambda. It stays bound to this controller's
        // service instance, so the scheduler calls GetAll on that same object.
        var categories = await RevitTaskScheduler.Run(_revitCategoryService.GetAll);

        return Ok(categories);
    }
}

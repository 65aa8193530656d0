/*
 * Serves Revit family operations under api/v1/families: listing families, loading a family or a
 * set of family types into the current project, and deleting a family type by id. Each action runs
 * its single FamilyService call through RevitTaskScheduler.Run, awaits it, and returns the result
 * or an empty body with status 200. The controller adds no checks of its own, so request rules and
 * failures come from the service and model binding.
 */
using System.ComponentModel.DataAnnotations;
using TELBEZO.Client.Shared.Models;
using TELBEZO.RET.BIMAutomation.Services;
using TELBEZO.RET.BIMAutomation.Shared.Families;
using Microsoft.AspNetCore.Mvc;

namespace TELBEZO.RET.BIMAutomation.Api.Controllers.v1;

/// <summary>
/// BIM API controller for revit families.
/// </summary>
/// <response code="400">Swagger docs are missing for this error response type.
/// Please consult the BIM API documentation for more information about the <see cref="TelbezoApiError"/> type.</response>
[Route("api/v1/families")]
[Produces("application/json")]
[ProducesErrorResponseType(typeof(TelbezoApiError))]
public class FamiliesController : Controller
{
    private readonly FamilyService _familyService;

    public FamiliesController()
    {
        // FamilyService gets its own RevitCategoryService, and both are built on the same
        // App.RevitAddIn, so they work against one add-in instance.
        _familyService = new FamilyService(App.RevitAddIn,
            new RevitCategoryService(App.RevitAddIn));
    }

    /// <summary>
    /// Get a collection of family based on the id of a revit category.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="categoryId">The id of the Id of the revit category the backing family
    /// belongs to.</param>
    /// <param name="includeParameters">Determines if to include parameters.</param>
    /// <param name="includeTypes">Determines if to include types.</param>
    [HttpGet]
    public async Task<ActionResult<IReadOnlyCollection<FamilyDto>>> GetAll(
        [FromQuery] [Required] string apiKey,
        [FromQuery] int? categoryId = null,
        [FromQuery] bool includeParameters = true,
        [FromQuery] bool includeTypes = true)
    {
        // Unlike the elements endpoint, categoryId here is an optional int, so leaving it out of
        // the query passes null to the service. The two include flags default to true.
        var families =
            await RevitTaskScheduler.Run(() => _familyService.GetAll(
                categoryId,
                includeParameters,
                includeTypes));

        return Ok(families);
    }

    /// <summary>
    /// Load a family into the current revit project.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">The backing request object to load the family.</param>
    [HttpPost]
    [Route("load")]
    public async Task<ActionResult<FamilyDto>> Load(
        [FromQuery] [Required] string apiKey, 
        [FromBody] LoadFamilyRequest request)
    {
        // The loaded family returned by the service is sent back as the body.
        var family = await RevitTaskScheduler.Run(() => _familyService.LoadFamily(request));

        return Ok(family);
    }

    /// <summary>
    /// Load a family types into the current revit project.
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="request">The backing request object to load the family.</param>
    [HttpPost]
    [Route("load-types")]
    public async Task<ActionResult<FamilyDto>> Load(
        [FromQuery] [Required] string apiKey,
        [FromBody] LoadFamilyTypesRequest request)
    {
        // This action shares the name Load with the one above. Routing tells them apart by their
        // paths, load and load-types, and the compiler accepts both because their request body
        // types differ.
        var family = await RevitTaskScheduler.Run(() =>
            _familyService.LoadFamilyTypes(request));

        return Ok(family);
    }

    /// <summary>
    /// Delete a revit family type
    /// </summary>
    /// <param name="apiKey">
    /// The API key used to access this API.
    /// </param>
    /// <param name="id">Revit Family type Id</param>
    /// <response code="200">Element successfully updated</response>
    [HttpDelete("{id:long}")]
    public async Task<IActionResult> Delete(
        [FromQuery] [Required] string apiKey,
        [FromRoute] long id)
    {
        // The route id is handed to the service unchanged, and the response carries no body.
        await RevitTaskScheduler.Run(() => _familyService.Delete(id));

        return Ok();
    }
}

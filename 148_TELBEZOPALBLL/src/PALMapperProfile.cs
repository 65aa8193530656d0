/*
 * Registers AutoMapper conversions between each domain type in TELBEZO.PAL.DOM and the DTO of the
 * same base name in TELBEZO.PAL.Models, in both directions, so any mapper built from this profile
 * can turn domain objects into transfer objects and back.
 */
using AutoMapper;

namespace TELBEZO.PAL.BLL
{
    /// <summary>
    /// Класс, описывающий правила маппинга результирующих моделей (DOM => DTO) и наоборот
    /// </summary>
    public class PALMapperProfile : Profile
    {
        /// <summary>
        /// В конструкторе прописаны все правила маппинга результирующих моделей (DOM => DTO) и наоборот
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PALMapperProfile()
        {
            // ReverseMap also registers the DTO-to-domain direction, so each line here gives two
            // maps; with no member setup, AutoMapper pairs properties by name (including
            // flattening), and a destination member with no matching source keeps its default
            // value unless configuration validation is run.
            CreateMap<TELBEZO.PAL.DOM.LogAddIn, TELBEZO.PAL.Models.LogAddInDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogCrash, TELBEZO.PAL.Models.LogCrashDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogDocSession, TELBEZO.PAL.Models.LogDocSessionDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogDocumentProjChange, TELBEZO.PAL.Models.LogDocumentProjChangeDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogElement, TELBEZO.PAL.Models.LogElementDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogEvent, TELBEZO.PAL.Models.LogEventDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogLink, TELBEZO.PAL.Models.LogLinkDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogMachine, TELBEZO.PAL.Models.LogMachineDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogPrint, TELBEZO.PAL.Models.LogPrintDTO>().ReverseMap();
            // Query parameters are mapped both ways too, so a parameter DTO can be turned into its
            // domain form.
            CreateMap<TELBEZO.PAL.DOM.LogQueryParams, TELBEZO.PAL.Models.LogQueryParamsDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogSetting, TELBEZO.PAL.Models.LogSettingDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogSession, TELBEZO.PAL.Models.LogSessionDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogSummary, TELBEZO.PAL.Models.LogSummaryDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogViewType, TELBEZO.PAL.Models.LogViewTypeDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogWarning, TELBEZO.PAL.Models.LogWarningDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogWarningSummary, TELBEZO.PAL.Models.LogWarningSummaryDTO>().ReverseMap();
            // A new domain/DTO pair needs its own CreateMap line here, because mapping a pair of
            // types that has no registered map makes AutoMapper throw at run time.
            CreateMap<TELBEZO.PAL.DOM.Project, TELBEZO.PAL.Models.ProjectDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.ProjectFile, TELBEZO.PAL.Models.ProjectFileDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.ProjectPath, TELBEZO.PAL.Models.ProjectPathDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.QryDocumentProject, TELBEZO.PAL.Models.QryDocumentProjectDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.QryProjectFile, TELBEZO.PAL.Models.QryProjectFileDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.QryUserMachine, TELBEZO.PAL.Models.QryUserMachineDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.QrySnapshotOrLogDocSession, TELBEZO.PAL.Models.QrySnapshotOrLogDocSessionDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.NamedItem, TELBEZO.PAL.Models.NamedItemDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogEventShort, TELBEZO.PAL.Models.LogEventShortDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.DistinctPath, TELBEZO.PAL.Models.DistinctPathDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.LogDocSessionShort, TELBEZO.PAL.Models.LogDocSessionShortDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.Company, TELBEZO.PAL.Models.CompanyDTO>().ReverseMap();
            CreateMap<TELBEZO.PAL.DOM.QrySubscription, TELBEZO.PAL.Models.QrySubscriptionDTO>().ReverseMap();
            // The order of these lines does not matter, since AutoMapper builds its configuration
            // from the whole profile; a nested property whose types have a map in this list is
            // converted with that map.
            CreateMap<TELBEZO.PAL.DOM.QryProjectNumber, TELBEZO.PAL.Models.QryProjectNumberDTO>().ReverseMap();
        }
    }
}

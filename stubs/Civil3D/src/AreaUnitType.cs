// Stand-in for Autodesk.Civil.AreaUnitType (area units); the second row holds the names PipePlanner reads.
namespace Autodesk.Civil
{
    public enum AreaUnitType
    {
        SquareFoot, SquareMeter, Acre, Hectare, SquareKilometer, SquareMile, SquareYard,
        SquareFeet, SquareMeters, UsAcres, SurveyAcres, Hectares, SquareMiles, SquareYards
    }
}

// Stand-in for Autodesk.Civil.AreaUnitType (area units).
namespace Autodesk.Civil
{
    public enum AreaUnitType
    {
        SquareFoot, SquareMeter, Acre, Hectare, SquareKilometer, SquareMile, SquareYard
    }
}

// Stand-in for Autodesk.Civil.DatabaseServices.DesignSpeedCollection: an alignment's design speeds by the station
// each starts at.
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.Civil.DatabaseServices
{
    public class DesignSpeedCollection
    {
        [JsonProperty] internal SortedDictionary<double, double> Speeds = new SortedDictionary<double, double>();

        public void Add(double station, double designSpeed) => Speeds[station] = designSpeed;
    }
}

/*
 * Contract for saving earthwork set models and loading them back as an observable collection of
 * wrappers; refresh defaults to true.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using TELBEZO.CIM.EarthworkProcessor.Models;
using TELBEZO.CIM.EarthworkProcessor.Wrappers;

namespace TELBEZO.CIM.EarthworkProcessor.DataProvider
{
    internal interface IEarthworkSetDataProvider
    {
        void SaveEarthworkSets(List<EarthworkSet> earthworkSets);

        ObservableCollection<EarthworkSetWrapper> GetEarthworkSets(bool refresh = true);
    }
}

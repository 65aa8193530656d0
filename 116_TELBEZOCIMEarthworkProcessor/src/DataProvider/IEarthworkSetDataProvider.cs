/*
 * Contract for storing earthwork sets: saving takes a plain list of models, while reading returns
 * an observable collection of wrapper objects for binding.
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
        ObservableCollection<EarthworkSetWrapper> GetEarthworkSets();
    }
}

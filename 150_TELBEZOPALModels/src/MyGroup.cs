/*
 * Holds a named group with a count, a list of items and a list of vports, as plain get/set
 * properties with no logic.
 */
using System.Collections.Generic;

namespace TELBEZO.PAL.Models
{
    public class MyGroup
    {

        #region Properties

        private string _groupName;
        public string GroupName
        {
            get => _groupName;
            set => _groupName = value;
        }

        /// <summary>
        /// This count is set independently of Items, so this class does not keep it equal to
        /// Items.Count.
        /// </summary>
        private int _groupCt;
        public int GroupCt
        { 
            get => _groupCt;
            set => _groupCt = value;
        }

        /// <summary>
        /// Both lists stay null until assigned.
        /// </summary>
        private List<MyItem> _items;
        public List<MyItem> Items
        { 
            get => _items;
            set => _items = value;
        }

        private List<MyVport> _vports;
        public List<MyVport> Vports
        {
            get => _vports; 
            set => _vports = value;
        }

        #endregion
    }
}

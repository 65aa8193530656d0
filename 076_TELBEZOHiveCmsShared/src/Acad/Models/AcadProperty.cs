/*
 * Holds one string, ValueChoice, behind a plain get/set with no default, so it is null after
 * construction.
 */
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    /// <summary>
    /// 아이템에 전달되는 파라미터
    /// </summary>
    public class AcadProperty
    {
        private string _valueChoice;
        public string ValueChoice
        {
            get => _valueChoice;
            set => _valueChoice = value;
        }

        public AcadProperty()
        {

        }
    }
}

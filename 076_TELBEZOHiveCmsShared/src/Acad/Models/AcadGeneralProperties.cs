/*
 * Carries the general drawing properties applied to an item: layer, color, line type, line weight,
 * plot style, text and dimension styles, line type scale and transparency. Most values are held as
 * strings rather than enums, and the setters do no checking, so any text can be stored. The
 * constructor fills them from enum member names, so a new instance starts with those names and not
 * with null.
 */
using Newtonsoft.Json;

namespace TELBEZO.Hive.Cms.Shared.Acad.Models
{
    public class AcadGeneralProperties
    {
        private string _layerName;

        /// <summary>
        /// 레이어
        /// </summary>
        public string LayerName
        {
            get => _layerName;
            set => _layerName = value;
        }

        private string _colorName;

        /// <summary>
        /// 컬러
        /// </summary>
        public string ColorName
        {
            get => _colorName;
            set => _colorName = value;
        }

        private string _lineTypeName;

        /// <summary>
        /// 선종류
        /// </summary>
        public string LineTypeName
        {
            get => _lineTypeName;
            set => _lineTypeName = value;
        }

        private string _lineWeightName;

        /// <summary>
        /// 선가중치
        /// </summary>
        public string LineWeightName
        {
            get => _lineWeightName;
            set => _lineWeightName = value;
        }

        private string _plotStyle;

        /// <summary>
        /// 출력스타일
        /// </summary>
        public string PlotStyle
        {
            get => _plotStyle;
            set => _plotStyle = value;
        }

        private string _textStyle;

        /// <summary>
        /// 문자 스타일
        /// </summary>
        public string TextStyle
        {
            get => _textStyle;
            set => _textStyle = value;
        }

        private string _dimStyle;

        /// <summary>
        /// 치수 스타일
        /// </summary>
        public string DimStyle
        {
            get => _dimStyle;
            set => _dimStyle = value;
        }

        /// <summary>
        /// The only numeric property; the constructor sets it to 1 rather than leaving it at 0.
        /// </summary>
        private double _lineTypeScale;

        /// <summary>
        /// 선종류 축적 LTSCALE
        /// </summary>
        public double LineTypeScale
        {
            get => _lineTypeScale;
            set => _lineTypeScale = value;
        }

        private string _transparency;

        /// <summary>
        /// 투명도
        /// </summary>
        public string Transparency
        {
            get => _transparency;
            set => _transparency = value;
        }

        /// <summary>
        /// Each string default comes from ToString on an enum member, which yields the member's
        /// name, so InsertColorEnum.ByLayer gives the text "ByLayer".
        /// </summary>
        public AcadGeneralProperties()
        {
            // The layer starts as Current, while color, line type, line weight and transparency
            // all start as ByLayer.
            LayerName = InsertLayerEnum.Current.ToString();
            ColorName = InsertColorEnum.ByLayer.ToString();
            LineTypeName = InsertLinetypeEnum.ByLayer.ToString();
            LineWeightName = InsertLineWeightEnum.ByLayer.ToString();
            // Plot, text and dimension styles start as empty strings, so they are never null after
            // construction unless a setter later assigns null.
            PlotStyle = "";
            TextStyle = "";
            DimStyle = "";
            LineTypeScale = 1;
            Transparency = InsertTransparency.ByLayer.ToString();
        }
    }
}

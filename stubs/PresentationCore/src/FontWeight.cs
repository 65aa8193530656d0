// Stand-in, under Mono only, for System.Windows.FontWeight (PresentationCore): a font's weight as its OpenType value.
namespace System.Windows
{
    public struct FontWeight
    {
        private int _weight;

        public static FontWeight FromOpenTypeWeight(int weightValue) => new FontWeight { _weight = weightValue };

        public int ToOpenTypeWeight() => _weight;
    }
}

namespace TELBEZO.Util.EncryptionTools
{
    /// <summary>
    /// 암/복호화 알고리즘을 선택합니다. 
    /// </summary>
    public enum EncryptionAlgorithm
    {
        /// <summary>
        /// Rijndael 암/복호화 알고리즘 입니다. 
        /// </summary>
        Rijndael,

        /// <summary>
        /// Rijndael with a 128-bit key (AES-128).
        /// </summary>
        AES128Bit,

        /// <summary>
        /// DES.
        /// </summary>
        DES,

        /// <summary>
        /// Triple DES.
        /// </summary>
        TripleDES
    }
}

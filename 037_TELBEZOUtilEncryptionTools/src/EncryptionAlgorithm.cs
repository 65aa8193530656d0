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
        Rijndael
    }
}

/*
 * Rewrites a string byte by byte through a fixed byte table, and maps text back through a second
 * table. MapEncrypt maps both bytes of each UTF-16 code unit and packs the results into a string
 * of the same length as the input. MapCrevasse takes the raw code units of its input apart into
 * bytes, maps each through g_cbCrevasseMap, and decodes the result as UTF-16. Both methods map the
 * two halves of a character independently.
 */
using System.Text;

public class ZJEncrypt
{
    /// <summary>
    /// Indexed by a source byte value; the entry is the byte MapEncrypt writes in its place.
    /// </summary>
    private static byte[] g_cbEncryptMap = {
        190, 95, 22, 162, 188, 96, 26, 81, 78, 44, 
        131, 42, 85, 209, 141, 195, 53, 5, 23, 133, 
        127, 64, 139, 145, 250, 213, 61, 120, 173, 161, 
        87, 254, 198, 86, 60, 73, 103, 92, 221, 136, 
        241, 170, 69, 248, 207, 34, 119, 75, 33, 49, 
        218, 223, 71, 118, 158, 128, 171, 164, 193, 11, 
        151, 31, 206, 202, 249, 114, 168, 201, 24, 165, 
        226, 211, 252, 146, 140, 199, 150, 8, 129, 79, 
        222, 253, 125, 97, 68, 3, 63, 144, 196, 77, 
        149, 90, 51, 228, 94, 166, 122, 246, 157, 62, 
        115, 10, 244, 70, 182, 210, 58, 194, 174, 9, 
        100, 83, 191, 230, 108, 229, 177, 101, 181, 47, 
        7, 45, 135, 107, 215, 124, 179, 156, 20, 220, 
        38, 76, 160, 2, 163, 189, 36, 176, 134, 56, 
        186, 208, 30, 35, 82, 234, 13, 46, 98, 255, 
        84, 242, 172, 167, 231, 152, 40, 153, 110, 126, 
        123, 116, 67, 6, 204, 19, 105, 205, 27, 237, 
        236, 0, 55, 137, 243, 80, 50, 112, 212, 233, 
        1, 155, 217, 203, 99, 224, 113, 17, 184, 180, 
        32, 39, 88, 175, 52, 29, 18, 54, 65, 251, 
        93, 159, 169, 41, 239, 25, 109, 72, 147, 154, 
        4, 16, 132, 12, 143, 148, 59, 121, 37, 245, 
        14, 225, 178, 227, 247, 43, 219, 192, 91, 238, 
        185, 187, 111, 240, 117, 130, 214, 142, 15, 102, 
        48, 216, 28, 66, 235, 138, 74, 104, 106, 200, 
        197, 183, 89, 21, 57, 232 };

    /// <summary>
    /// Indexed by a byte of the encrypted string's code units; the entry is the byte MapCrevasse
    /// writes back.
    /// </summary>
    private static byte[] g_cbCrevasseMap = {
        171, 180, 133, 85, 210, 17, 163, 120, 77, 109, 
        101, 59, 213, 146, 220, 238, 211, 187, 196, 165, 
        128, 253, 2, 18, 68, 205, 6, 168, 242, 195, 142, 
        61, 190, 48, 45, 143, 136, 218, 130, 191, 156, 
        203, 11, 225, 9, 121, 147, 119, 240, 49, 176, 
        92, 194, 16, 197, 172, 139, 254, 106, 216, 34, 
        26, 99, 86, 21, 198, 243, 162, 84, 42, 103, 
        52, 207, 35, 246, 47, 131, 89, 8, 79, 175, 
        7, 144, 111, 150, 12, 33, 30, 192, 252, 91, 
        228, 37, 200, 94, 1, 5, 83, 148, 184, 110, 
        117, 239, 36, 247, 166, 248, 123, 114, 206, 158, 
        232, 177, 186, 65, 100, 161, 234, 53, 46, 27, 
        217, 96, 160, 125, 82, 159, 20, 55, 78, 235, 
        10, 212, 19, 138, 122, 39, 173, 245, 22, 74, 
        14, 237, 214, 87, 23, 73, 208, 215, 90, 76, 
        60, 155, 157, 209, 181, 127, 98, 54, 201, 132, 
        29, 3, 134, 57, 69, 95, 153, 66, 202, 41, 
        56, 152, 28, 108, 193, 137, 116, 222, 126, 189, 
        118, 104, 251, 188, 230, 140, 231, 4, 135, 0, 
        112, 227, 58, 107, 15, 88, 250, 32, 75, 249, 
        67, 63, 183, 164, 167, 62, 44, 141, 13, 105, 
        71, 178, 25, 236, 124, 241, 182, 50, 226, 129, 
        38, 80, 51, 185, 221, 70, 223, 93, 115, 113, 
        154, 255, 179, 145, 244, 170, 169, 229, 204, 233, 
        40, 151, 174, 102, 219, 97, 224, 43, 64, 24, 
        199, 72, 81, 31, 149};

    public static string MapEncrypt(string pszSourceData, ushort wMaxCount)
    {
        //定义变量
        int wSourceLength = pszSourceData.Length * 2;
        // Encoding.Unicode writes two bytes per code unit, low byte first, so this array holds
        // exactly wSourceLength bytes. For example, "AB" gives 0x41, 0x00, 0x42, 0x00.
        byte[] cbSourceData = Encoding.Unicode.GetBytes(pszSourceData);
        byte[] cbEncryptData = new byte[wSourceLength+1];

        //字符映射
        for (var i = 0; i < wSourceLength; i++)
        {
            byte cbDataChar = cbSourceData[i];
            // Each byte is looked up on its own, so even the zero high byte of an ASCII character
            // is replaced through the table.
            cbEncryptData[i] = g_cbEncryptMap[cbDataChar];
        }
        // The extra zero byte sits where a C string would end. The copy below stops before it, so
        // the result has exactly as many characters as the input.
        cbEncryptData[wSourceLength] = 0;        
        // The mapped bytes are taken as UTF-16 code units as they are, up to the terminator:
        // decoding them would replace a unit that is not valid on its own.
        char[] szEncryptData = new char[pszSourceData.Length];
        System.Buffer.BlockCopy(cbEncryptData, 0, szEncryptData, 0, wSourceLength);
        return new string(szEncryptData);
    }

    public static string MapCrevasse(string pszEncrypData, string pszSourceData, ushort wMaxCount)
    {
        //定义变量
        int wEncryptLength = pszEncrypData.Length;
        byte[] cbEncryptData = new byte[wEncryptLength * 2];
        // Buffer.BlockCopy copies each character's two bytes as stored in memory, without
        // decoding, so the unit values MapEncrypt built reach the table unchanged.
        System.Buffer.BlockCopy(pszEncrypData.ToCharArray(), 0, cbEncryptData, 0, cbEncryptData.Length);
        // pszSourceData only supplies the output buffer: its first wEncryptLength * 2 bytes are
        // overwritten below, so it needs at least as many characters as the encrypted string.
        byte[] cbSourceData = Encoding.Unicode.GetBytes(pszSourceData);

        //字符映射
        for (var i = 0; i < wEncryptLength*2; i++)
        {
            byte cbDataChar = cbEncryptData[i];
            cbSourceData[i] = g_cbCrevasseMap[cbDataChar];
        }
        // The text ends after the mapped characters, where a C string has its terminator.
        return Encoding.Unicode.GetString(cbSourceData, 0, wEncryptLength * 2);
    }
}

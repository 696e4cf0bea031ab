/*
 * XORs each character of a string with a key, and returns null instead when called from another
 * assembly.
 */
using System.Reflection;
using System.Text;

internal class Module1
{
    public static string SERT(string text, int key)
    {
        if (Assembly.GetExecutingAssembly().FullName == Assembly.GetCallingAssembly().FullName)
        {
            StringBuilder result = new StringBuilder();

            for (int i = 0; i < text.Length; i += 1)
            {
                // Casting back to char keeps only the low 16 bits of the int XOR result.
                result.Append((char)(text[i] ^ key));
            }
            return result.ToString();
        }
        return null;
    }
}

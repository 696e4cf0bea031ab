/*
 * XORs each character of a string with a key, and returns null instead when called from another
 * assembly.
 */
using System.Reflection;
using System.Text;

internal class Module1
{
    public static string SERT(string e, int n)
    {
        if (Assembly.GetExecutingAssembly().FullName == Assembly.GetCallingAssembly().FullName)
        {
            StringBuilder x = new StringBuilder();

            for (int by = 0; by < e.Length; by += 1)
            {
                char @do = e[by];
                // Casting back to char keeps only the low 16 bits of the int XOR result.
                x.Append((char)(@do ^ n));
            }
            return x.ToString();
        }
        return null;
    }
}

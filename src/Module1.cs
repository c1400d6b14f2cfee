/*
 * XORs each character of text with key, but only when called from its own assembly; callers from
 * other assemblies get null.
 */
using System.Reflection;
using System.Text;

internal static class Module1
{
    public static string XorString(string text, int key)
    {
        if (Assembly.GetExecutingAssembly().FullName == Assembly.GetCallingAssembly().FullName)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                // The XOR yields an int, and the cast keeps only its low 16 bits.
                s.Append((char)(text[i] ^ key));
            }

            return s.ToString();
        }

        return null;
    }
}

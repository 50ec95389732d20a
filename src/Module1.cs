/*
 * Builds a new string by XOR-ing each character of the input with an integer key, and returns null
 * when the caller is in a different assembly.
 */
using System.Text;
using System.Reflection;
using System.Linq;


internal class Module1
{
    public static string SERT(string e, int n)
    {
        // Any caller outside this assembly gets null instead of the converted text.
        if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
        {
            return null;
        }

        StringBuilder stringBuilder = new StringBuilder();
        string text = e;
        for (int num = 0; num < text.Length; num++)
        {
            char c = text[num];
            // The cast to char keeps only the low 16 bits of the XOR result.
            stringBuilder.Append((char)(c ^ n));
        }
        return stringBuilder.ToString();
    }
}

/*
 * Holds one OlxUserData value under the lowercase property data.
 */
namespace Obsalin
{
    public class OlxUser
    {
        public OlxUserData data { get; set; }
    }
}

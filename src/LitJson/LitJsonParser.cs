/*
 * Declares an empty parser class with no members.
 */
namespace LitJson
{
    public class LitJsonParser
    {
	    
    }
}

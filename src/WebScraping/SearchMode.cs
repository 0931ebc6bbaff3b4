/*
 * How a search term is matched; EXACT_MATCH is the zero default.
 */
namespace MyParts.WebScraping
{
    public enum SearchMode
    { 
        EXACT_MATCH, 
        START_WITH, 
        END_WITH, 
        CONTAIN 
    }

}

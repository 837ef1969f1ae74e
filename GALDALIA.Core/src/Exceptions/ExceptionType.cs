/*
 * Categories of exception: lexical, syntactic, semantic, unpredicted and application.
 */
using GALDALIA.Core.ASTs;

namespace GALDALIA.Core.Exceptions
{
    public enum ExceptionType
    {
        Lexical,
        Syntactic,
        Semantic,
        Unpredicted,
        Application,
    }
}

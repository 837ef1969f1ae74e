/*
 * Localized strings are found by key through a replaceable delegate, which by default looks up the
 * argument's ToString() text in the "BC.Core.UI" resources.
 */
using System.Reflection;

namespace GALDALIA.Core
{
    /// <summary>
    /// All strings in the program are localized through this class
    /// </summary>
    public class UI
    {
        public enum Code
        {
            unknown,
            bc_lexical,
            bc_unpredicted_001,
            bc_syntactic_000,
            bc_syntactic_001,
            bc_syntactic_002,
        };


        public delegate string GetStringDelegate(object o);


        protected GetStringDelegate MemberGetString;


        private string PrivateGetString(object o)
        {
            // Passing Code.bc_lexical looks up "bc_lexical"; a null argument throws here, and a
            // missing key yields null.
            return( rm.GetString(o.ToString()) );
        }


        public GetStringDelegate GetString
        {
            get { return(MemberGetString); }
            set { MemberGetString = value; }
        }
        System.Resources.ResourceManager rm = new System.Resources.ResourceManager("BC.Core.UI", typeof(UI).Assembly);

        public UI()
        {
            // The default lookup goes in through the property's setter, so assigning GetString
            // later replaces it.
            GetString = new GetStringDelegate(PrivateGetString);
        }
    }
}

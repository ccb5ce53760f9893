/*
 * Gives callers the shared people controller through its interface rather than through the
 * concrete class.
 */
using System.Web;

namespace WebService4ExtJS.Controllers
{
    public class Factory 
    { 
        public static IPeople GetPeopleController()
        {
            return People.Instance;
        }
    }
}

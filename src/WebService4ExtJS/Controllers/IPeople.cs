/*
 * Contract for a source of the people list that the web service returns.
 */
using System.Collections.Generic;
using System.Web;
using WebService4ExtJS.Model;

namespace WebService4ExtJS.Controllers
{
    public interface IPeople
    {
        List<Person> GetPeople();
    }
}

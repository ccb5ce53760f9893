/*
 * Exposes the people list as an ASP.NET web method that script clients can call with HTTP GET and
 * receive as JSON. The list comes through the factory, and the proxy page calls this same method
 * by reflection.
 */
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Services;
using WebService4ExtJS.Controllers;
using WebService4ExtJS.Model;

namespace WebService4ExtJS
{
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.Web.Script.Services.ScriptService]
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/")]
    [System.ComponentModel.ToolboxItem(false)]
    public class Service : System.Web.Services.WebService
    {
        [WebMethod]
        [ScriptMethod(UseHttpGet = true, ResponseFormat = ResponseFormat.Json, XmlSerializeString = false)]
        public List<Person> GetPeople()
        {
            return Factory.GetPeopleController().GetPeople();
        }
    }
}
